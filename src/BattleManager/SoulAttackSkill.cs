/*
 * Casting resets the caster's noramlAtkCount attribute to 1 and then fires one projectile per
 * target, 0.15 seconds apart. Any target that has died by its turn is skipped.
 */
using System.Collections.Generic;
namespace BattleManager
{
    public class SoulAttackSkill : SkillBase
    {
        public SoulAttackSkill()
        {

        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            SoulAttack(_owner, _skillTargetList, _data);
        }

        void SoulAttack(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            owner.GetComponent<AttriComponent>(ComponentType.AttriComponent).Set(AttriType.noramlAtkCount, 1);
            MelreNo.Log("biu biu biu,6连发。");
            for (int i = 0; i < targets.Count; i++)
            {
                // Local copies j and atarget keep each timer delegate bound to its own target;
                // with three targets, shots go out at 0, 0.15 and 0.3 s.
                int j = i;
                Actor atarget = targets[j];
                owner.AddTimer(j * 0.15f, 1, delegate {
                    Missile(owner, atarget, skillData);
                });
            }
        }

        void Missile(Actor owner, Actor target, DataSkill skillData)
        {
            if (!target.Dead)
            {
                // The bullet spawns where the caster stands when the timer fires.
                Projectile bullet = owner.Battle.AddBullet(owner.Transform.Position, owner.Player, skillData.BulletID, owner.MyBattleLine);
                owner.OnActorCreateBulletEvent(bullet.ActorID, bullet.Config.id, owner.ActorID, target.ActorID);
                bullet.InitProjectile(owner, target, (eDamageType)skillData.BulletType);
            }
        }
    }
}
