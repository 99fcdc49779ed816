/*
 * Casting schedules one projectile per target on the caster's timers, spaced 0.15 seconds apart.
 * Each shot fires only if its target is still alive when its timer runs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleManager
{
    public class MissileSkill : SkillBase
    {
        public MissileSkill()
        {
            
        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            Missile(_owner, _skillTargetList, _data);
        }

        void Missile(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("NNNN连发。");
            for (int i = 0; i < targets.Count; i++)
            {
                // Copying i and the target into locals gives each delegate its own values instead
                // of the shared loop variable; the fourth target fires at 0.45 s.
                int j = i;
                Actor atarget = targets[j];
                owner.AddTimer(j * 0.15f, 1, delegate {
                    Missile(owner, atarget, skillData);
                });
            }
        }

        void Missile(Actor owner, Actor target, DataSkill skillData)
        {
            // The bullet starts from the caster's position at fire time, not at cast time.
            if (!target.Dead)
            {
                Projectile bullet = owner.Battle.AddBullet(owner.Transform.Position, owner.Player, skillData.BulletID, owner.MyBattleLine);
                owner.OnActorCreateBulletEvent(bullet.ActorID, bullet.Config.id, owner.ActorID, target.ActorID);
                bullet.InitProjectile(owner, target, (eDamageType)skillData.BulletType);
            }
        }
    }
}
