/*
 * Casting launches a projectile at the first target and then damages the caster itself with pure
 * skill damage equal to SpecialValue.
 */
using System.Collections.Generic;
namespace BattleManager
{
    public class TrollHunterSkill : SkillBase
    {
        public TrollHunterSkill()
        {

        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            TrollHunter(_owner, _skillTargetList, _data);
        }

        void TrollHunter(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("烧你烧我，大家一起烧血吧。");
            Projectile bullet = owner.Battle.AddBullet(owner.Transform.Position, owner.Player, skillData.BulletID, owner.MyBattleLine);
            // Needs a non-empty target list; only targets[0] is shot.
            owner.OnActorCreateBulletEvent(bullet.ActorID, bullet.Config.id, owner.ActorID, targets[0].ActorID);
            bullet.InitProjectile(owner, targets[0], (eDamageType)skillData.BulletType);
            AttriComponent ownerAttri = owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            // The self-hit goes straight to the caster's TakenDamage with the base attack zeroed,
            // rather than through the under-attack event.
            DamageSource damageSource = new DamageSource(owner, 1, skillData.SpecialValue, (int)eAttackType.Pure, eDamageType.Skill);
            damageSource.A1_baseAtkValue = 0;
            ownerAttri.TakenDamage(damageSource);
        }
    }
}
