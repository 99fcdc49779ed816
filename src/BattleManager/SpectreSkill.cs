/*
 * Turns a dead first target with unitSpType 0 into a unit for the owner's side. The target's
 * after-death and bury events fire, and a new creature with the target's id attribute is added at
 * the target's position on the owner's player and line. Each configured attribute is then set on
 * the new unit, and two sync events for its appearance are pushed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
	/// <summary>
	/// 玲珑灵尊的【亡灵技能】
	/// 目标死亡后将其埋葬，并在原地为己方生成一个同类的亡灵单位，
	/// 亡灵的属性按技能配置设置
	/// </summary>
	public class SpectreSkill : SkillBase
	{
		public SpectreSkill() : base()
		{
			
		}	

		public override void Excute(params object[] args)
		{
		    _castCount++;
		    Spectre(_owner, _skillTargetList);
		}

		void Spectre(Actor owner, List<Actor> targets)
        {
			var attri = targets[0].GetComponent<AttriComponent>(ComponentType.AttriComponent);//亡灵技能要发动
			// Targets with any other unitSpType return here, although Excute has already increased
			// _castCount.
			if((int)attri.Get(AttriType.unitSpType) !=0)return;
			float id = attri.Get(AttriType.id);
            DYLog.Log("想死？没那么容易，活过来为我战斗吧！！！"+id);
            var pos = targets[0].Transform.Position;
            targets[0].OnActorAfterDeadEvent(owner);
            targets[0].OnActorBuryEvent(owner);
            var clone = owner.Battle.AddActor(ActorType.Creature, pos, owner.Player, (int)id, owner.MyBattleLine, CreateActorType.Normal);
            var cloneAttri = clone.GetComponent<AttriComponent>(ComponentType.AttriComponent);
		    for (int i = 0; i < _data.ChangeAttriId.Length; i++)
		    {
                // Set is used rather than Add, so the configured values replace the new unit's
                // defaults.
                cloneAttri.Set((AttriType)_data.ChangeAttriId[i], _data.ChangeAttriNum[i]);
            }
            var appearEvent = new MsgDef.SyncEvent();
            appearEvent.eventType = MsgDef.eBattleEvent.EVT_SHOW_APPEAR_EFFECT;
            appearEvent.id = clone.ActorID;
            clone.Battle.SyncSystem.PushBattleEvent(appearEvent);
            var guaguaEvent = new MsgDef.SyncEvent();
            guaguaEvent.eventType = MsgDef.eBattleEvent.EVT_ADD_GUAGUA_EFFECT;
            guaguaEvent.id = clone.ActorID;
            clone.Battle.SyncSystem.PushBattleEvent(guaguaEvent);
        }
	}
}
