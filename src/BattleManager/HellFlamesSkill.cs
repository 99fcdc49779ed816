/*
 * For each target, casting applies an aura buff sized by TargetRange and deals skill damage. The
 * damage's additional value grows with the caster's underAtkCount and is capped at 20.
 */
using System.Collections.Generic;
namespace BattleManager
{
    public class HellFlamesSkill : SkillBase
    {
        public HellFlamesSkill()
        {

        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            HellFlames(_owner, _skillTargetList, _data);
        }

        void HellFlames(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("打我啊，打我啊，这样我才能烧的更旺。");
            for (int i = 0; i < targets.Count; i++)
            {
                Actor target = targets[i];
                target.GetComponent<BuffComponent>(ComponentType.BuffComponent).AddAureoleBuff(owner, skillData.BuffId[0], skillData.TargetRange, 0);
                // A fresh damage source is built for each target, with the base attack set to
                // zero.
                DamageSource damageSource = new DamageSource(owner, 1,eDamageType.Skill);
                AttriComponent ownerAttri = owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);
                damageSource.A3_addtionAtkValue = skillData.AHarmValue + ownerAttri.Get(AttriType.underAtkCount);
                // Example: AHarmValue 5 with underAtkCount 12 gives 17; with underAtkCount 30 the
                // sum of 35 is clamped to 20.
                if (damageSource.A3_addtionAtkValue > 20)
                {
                    damageSource.A3_addtionAtkValue = 20;
                }
                damageSource.A4_addtionAtkType = (eAttackType)skillData.AHarmType;
                damageSource.A1_baseAtkValue = 0;
                target.OnActorUnderAttackEvent(damageSource);
            }
        }
    }
}
