/*
 * Casting credits the caster's original player with the first target's KillGold through the
 * battle, then raises OnActorRobGoldEvent with the same amount. Unlike PandaForSkill, no damage is
 * dealt to the target.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 生财有道
    /// </summary>
	public class PandaTriSkill : SkillBase 
	{
        public PandaTriSkill()
        {

        }
        public override void Excute(params object[] args)
        {
            ++_castCount;
            PandaTri(_owner, _skillTargetList);
        }

        /// <summary>
        /// 生财有道
        /// </summary>
        private void PandaTri(Actor owner, List<Actor> targets)
        {
            DYLog.Log("生财有道");
            // Both this component and a non-null first target are required. If either is missing,
            // only the cast count changes.
            AttriComponent ownerAttri = owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            //如果存在，则获得玩家当前Player
            if (ownerAttri != null && targets[0]!=null)
            {
                // Stored as a float and cast to int for both calls below.
                float playerId = ownerAttri.Get(AttriType.originalPlayer);
                //获得目标当前单位金币
                int gold = targets[0].GetComponent<DataComponent>(ComponentType.DataComponent).GetData().KillGold;
                //增加GOLD
                owner.Battle.PandaTriSkill((int)playerId, gold, owner, targets[0]);

                // Raised after the battle call, with the constant 2 passed as given, matching
                // PandaForSkill.
                owner.OnActorRobGoldEvent(gold, 2, (int)playerId);
            }
        }
    }
}
