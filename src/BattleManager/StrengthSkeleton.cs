/*
 * Counts the allies in skill range whose id attribute is 1453, caps that count at 4, and adds each
 * configured attribute change multiplied by the count to the owner. Afterwards it pushes a
 * create-effect event for the owner, with the owner's aliveTime as its float argument, and logs
 * the first changed attribute.
 */
using UnityEngine;
using System.Collections.Generic;
namespace BattleManager
{
    /// <summary>
    /// 骷髅强化
    /// 根据范围内友方骷髅的数量(最多4个)提升自身属性
    /// </summary>
    public class StrengthSkeleton : SkillBase
    {
        public StrengthSkeleton()
            : base()
        {
			
        }	

        public override void Excute(params object[] args)
        {
            _castCount++;
            StrengthSkelet(_owner, _skillTargetList, _data);
        }
		
        private void StrengthSkelet(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            int count = 0;
            NeighbourComponent neighbourComponent = owner.GetComponent<NeighbourComponent>(ComponentType.NeighbourComponent);
            List<Actor> allies = neighbourComponent.Allies;//其他队友
            for (int index = 0; index < allies.Count; ++index)
            {
                var ally = allies[index];
                // With a CheckRange of 0 or less no ally is counted, so the bonus added is zero.
                if (_triggerCondition.CheckRange > 0 && CheckInRange(ally))
                {
                    AttriComponent attriCmp = ally.GetComponent<AttriComponent>(ComponentType.AttriComponent);
                    if ((int)attriCmp.Get(AttriType.id) == 1453)
                    {
                        count++;
                    }
                }
            }
            if (count > 4) count = 4;
            AttriComponent ownerAttri = _owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            for (int i = 0; i < skillData.ChangeAttriId.Length; i++)
            {
                // Add is cumulative. Example: a ChangeAttriNum of 10 with 6 skeletons in range is
                // capped at 4 and adds 40, and a second cast adds another 40 instead of
                // recalculating.
                ownerAttri.Add((AttriType)skillData.ChangeAttriId[i], skillData.ChangeAttriNum[i] * count);
            }
            var syncEvent = new MsgDef.SyncEvent();
            syncEvent.eventType = MsgDef.eBattleEvent.EVT_CREATEEFFECT;
            syncEvent.id = owner.ActorID;
            syncEvent.iArg1 = 54;
            syncEvent.fArg2 = ownerAttri.Get(AttriType.aliveTime);
            _owner.Battle.SyncSystem.PushBattleEvent(syncEvent);
            DYLog.Log("属性改变后:" + ownerAttri.Get((AttriType)skillData.ChangeAttriId[0]));
        }
    }
}
