/*
 * Casting adds buff slot 0 to the caster and buff slot 1 to the first target, both applied by the
 * caster.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleManager
{
    public class FrostGhostSkill : SkillBase
    {
        public FrostGhostSkill()
        {
            
        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            FrostGhost(_owner, _skillTargetList, _data);
        }

        void FrostGhost(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("悄悄的带走你的攻击速度，还能增加我的攻击速度。");
            owner.GetComponent<BuffComponent>(ComponentType.BuffComponent).AddBuff(owner, skillData.BuffId[0],0);
            // Needs at least two buff IDs and one target; any further targets are ignored.
            targets[0].GetComponent<BuffComponent>(ComponentType.BuffComponent).AddBuff(owner, skillData.BuffId[1],0);
        }
    }
}
