/*
 * Casting counts the cast and adds the first buff in the skill data to the caster itself; the
 * target list is passed along but never read.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleManager
{
    public class AddAtcSpeedSkill : SkillBase
    {
        public AddAtcSpeedSkill()
        {
            
        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            AddAtcSpeed(_owner, _skillTargetList, _data);
        }

        void AddAtcSpeed(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            owner.GetComponent<BuffComponent>(ComponentType.BuffComponent).AddBuff(owner, skillData.BuffId[0],0);
        }
    }
}
