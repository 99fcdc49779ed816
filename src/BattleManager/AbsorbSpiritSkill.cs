/*
 * Casting grants the caster buff slot 0 and gives the first target buff slots 1 and 2 from the
 * skill data, each recorded as applied by the caster.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleManager
{
    public class AbsorbSpiritSkill : SkillBase
    {
        public AbsorbSpiritSkill()
        {
            
        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            AbsorbSpirit(_owner, _skillTargetList, _data);
        }

        void AbsorbSpirit(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("吸吸吸，把你吸干。");
			// Requires at least three buff IDs and a non-empty target list; only targets[0] is
			// touched.
			owner.GetComponent<BuffComponent>(ComponentType.BuffComponent).AddBuff(owner, skillData.BuffId[0], 0);
            targets[0].GetComponent<BuffComponent>(ComponentType.BuffComponent).AddBuff(owner, skillData.BuffId[1],0);
            targets[0].GetComponent<BuffComponent>(ComponentType.BuffComponent).AddBuff(owner, skillData.BuffId[2],0);
        }
    }
}
