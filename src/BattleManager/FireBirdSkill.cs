/*
 * Fires one projectile from the caster at each skill target at once. If SummonCount[0] exceeds 1,
 * it schedules further volleys on a 1.5 timer. Each bullet is announced through the create-bullet
 * event before InitProjectile binds it to the caster, the target and the damage type.
 */
using System.Collections.Generic;
using UnityEngine;
namespace BattleManager
{

    public class FireBirdSkill : GeneralSkill
    {
        public FireBirdSkill()
            : base()
        { }

        public override void Excute(params object[] args)
        {
            _castCount++;
            FireBird(_owner, _skillTargetList, _data);
        }

        private void FireBird(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            DYLog.Log("进击吧，火鸟。。。。");
            for (int i = 0; i < targets.Count;i++)
            {
                Projectile bullet = owner.Battle.AddBullet(owner.Transform.Position, owner.Player, skillData.BulletID, owner.MyBattleLine, null);
                owner.OnActorCreateBulletEvent(bullet.ActorID, bullet.Config.id, owner.ActorID, targets[i].ActorID);
                bullet.InitProjectile(owner, targets[i], (eDamageType)skillData.BulletType);
            }

            // SummonCount[0] counts volleys including the immediate one, so the timer is given one
            // fewer; a value of 3 means two more volleys.
            if (skillData.SummonCount[0] > 1)
            {
                owner.AddTimer(1.5f, skillData.SummonCount[0] - 1, () =>
                {
                    for (int i = 0; i < targets.Count;i++)
                    {
                        // Later volleys skip targets that have died since the cast; the first
                        // volley does not check.
                        if (targets[i].Dead)
                        {
                            continue;
                        }
                        Projectile bullet = owner.Battle.AddBullet(owner.Transform.Position, owner.Player, skillData.BulletID, owner.MyBattleLine, null);
                        owner.OnActorCreateBulletEvent(bullet.ActorID, bullet.Config.id, owner.ActorID, targets[i].ActorID);
                        bullet.InitProjectile(owner, targets[i], (eDamageType)skillData.BulletType);
                    }
                });
            }
        }
    }
}
