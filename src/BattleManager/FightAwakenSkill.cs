/*
 * Casting raises the CheckProble value of another skill the caster owns, found in its skill
 * component under the key 218241. The value rises by CastLumber and is capped at SpecialValue.
 * Nothing changes if the caster lacks that skill.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 战斗觉醒，提高符文争夺技能的概率
    /// </summary>
    public class FightAwakenSkill : SkillBase
    {
        public FightAwakenSkill()
        {

        }
        public override void Excute(params object[] args)
        {
            ++_castCount;
            FightAwaken(_owner, _skillTargetList);
        }
        /// <summary>
        /// 战斗觉醒
        /// </summary>
        private void FightAwaken(Actor owner, List<Actor> targets) 
        {
            DYLog.Log("战斗觉醒");
            SkillBase runeSkill =null;
            //找到符文争夺技能，提高概率
            if (owner.GetComponent<SkillComponent>(ComponentType.SkillComponent).UnitAllSkills.TryGetValue(218241, out runeSkill)) 
            {
                // Adds CastLumber and clamps the sum to SpecialValue. For example, 30 + 10 with a
                // cap of 35 gives 35, while 20 + 10 gives 30. Repeated casts keep climbing until
                // they reach the cap.
                runeSkill.CheckProble = runeSkill.CheckProble + _data.CastLumber > _data.SpecialValue ? (int)_data.SpecialValue : runeSkill.CheckProble + _data.CastLumber;
            }
        }
    }
}
