/*
 * Pulls the first target to a free grid cell just in front of the owner when both are on the same
 * battle line. The cell is searched from a point half a unit along the owner's heading. If the map
 * reports no valid position, the target stays where it is, but it still loses its attack target
 * and its AI is sent to the idle state.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
	/// <summary>
    /// 拉城卫兵法师技能 id 19
	/// 将同一战线上的目标拉到自身前方的空位，并打断其攻击。
	/// </summary>
	public class PullAirSkill : SkillBase
	{
	    public PullAirSkill() : base()
	    {
	        
	    }

		public override void Excute(params object[] args)
		{
		    _castCount++;
		    PullAir(_owner, _skillTargetList);
		}

		void PullAir(Actor owner, List<Actor> targets)
		{
            DYLog.Log("拉我作甚！！！");
            Point coord;
            coord = new Point();
            var target = targets[0];
		    if (target.MyBattleLine == owner.MyBattleLine)
		    {
		        Map map = owner.GetBattleMap();
                bool isValid = map.GetUnitValidPosition(owner.Transform.Position + owner.Transform.Heading*0.5f,ref coord);
                if (isValid)
                {
                    var pos = map.GetGridPosition(coord.X, coord.Y);
                    target.Transform.Position = pos;
                    target.OnActorChgPositionEvent(pos);
                }
                AttackComponent attackCmp = target.GetComponent<AttackComponent>(ComponentType.AttackComponent);
                attackCmp.SetTarget(null);
                target.GetComponent<AIComponent>(ComponentType.AIComponent).FSM
                    .SetActiveState(typeof(IdleState));
                // An EffectTarget of 0 means that no effect is created.
                if (_data.EffectTarget != 0)
                {
                    target.OnActorCreateEffectEvent(target.ActorID, _data.EffectTarget, target.Transform.Position);
                }
            }
		}
	}
}
