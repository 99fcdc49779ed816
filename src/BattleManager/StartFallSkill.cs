/*
 * Casting fires one projectile per target, spread evenly over one second. A repeating timer takes
 * the head of the target list each time and then drops it.
 */
using System.Collections.Generic;
namespace BattleManager
{
    public class StartFallSkill : SkillBase
    {
        public StartFallSkill()
        {

        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            StartFall(_owner, _skillTargetList, _data);
        }

        void StartFall(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("流星一颗颗");
            // With four targets the timer runs every 0.25 s, four times; an empty list gives an
            // infinite interval and zero repeats.
            float interval = 1f / targets.Count;
            owner.AddTimer(interval, targets.Count, delegate
            {
                if (targets.Count > 0)
                {
                    Actor target = targets[0];
                    // Targets that died or are on another battle line are skipped but still
                    // removed, so the next tick moves on.
                    if (!target.Dead && owner.MyBattleLine == target.MyBattleLine)
                    {
                        Projectile bullet = owner.Battle.AddBullet(owner.Transform.Position, owner.Player, skillData.BulletID, owner.MyBattleLine);
                        owner.OnActorCreateBulletEvent(bullet.ActorID, bullet.Config.id, owner.ActorID, target.ActorID);
                        bullet.InitProjectile(owner, target, (eDamageType)skillData.BulletType);
                    }

                    targets.RemoveAt(0);
                }
            });
        }
    }
}
