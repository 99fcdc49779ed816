/*
 * Casting asks the battle to run its PandaSndSkill handling for the caster's original player, with
 * SpecialValue truncated to int. The target list is not used.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 日蚀万钱
    /// </summary>
	public class PandaSndSkill : SkillBase 
	{
        public PandaSndSkill()
        {

        }

        public override void Excute(params object[] args)
        {
            ++_castCount;
            PandaSnd(_owner, _skillTargetList);
        }

        /// <summary>
        /// 日蚀万钱
        /// </summary>
        private void PandaSnd(Actor owner, List<Actor> targets)
        {
            DYLog.Log("日食万钱");
            AttriComponent attri = owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            //如果存在，则获得玩家当前Player
            if (attri != null)
            {
                // The player id is read as a float attribute and cast to int. A caster without an
                // AttriComponent does nothing beyond counting the cast.
                float playerId = attri.Get(AttriType.originalPlayer);
                // A fractional SpecialValue loses its fraction here.
                owner.Battle.PandaSndSkill((int)playerId, (int)_data.SpecialValue);
            }
        }
    }
}
