/*
 * Moves SpecialValue gold, truncated to an int, from the first target's player to the owner's
 * player, then raises the owner's rob-gold event with that amount.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
	/// <summary>
	/// 抢金币技能 id 16
    /// 攻击时，有一定概率可以抢夺目标一定量的金币
	/// </summary>
	public class RobGoldSkill : SkillBase
	{
	    public RobGoldSkill() : base()
		{
			
		}

		public override void Excute(params object[] args)
		{
		    _castCount++;
		    RobGold(_owner, _skillTargetList, _data);
		}	
		
		private void RobGold(Actor owner, List<Actor> targets,DataSkill skillData)
		{
		    DYLog.Log(owner.Player.MyGold + "抢钱啦，抢钱啦，110在哪里~~~~~~" + owner.Player.ID);
			// The gain and the loss are passed the same truncated amount with opposite signs.
			owner.Player.ChangeMyGold((int)skillData.SpecialValue, eGoldChange.Rob);
			targets[0].Player.ChangeMyGold(-(int)skillData.SpecialValue, eGoldChange.BeRobed);
            owner.OnActorRobGoldEvent((int)skillData.SpecialValue, 1, owner.Player.ID);
        }
	}
}
