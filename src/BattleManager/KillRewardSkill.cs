/*
 * Casting pays the caster's player the KillGold from the first target's unit data. It then pushes
 * a sync event that carries the player ID, the amount and the caster's X/Z position.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleManager
{
    public class KillRewardSkill : SkillBase
    {
        public KillRewardSkill()
        {
            
        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            KillReward(_owner, _skillTargetList, _data);
        }

        void KillReward(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            var targetDataComponent = targets[0].GetComponent<DataComponent>(ComponentType.DataComponent);

            var killGold = targetDataComponent.GetData().KillGold;
            MelreNo.Log("杀一个顶两个，钱多多。"+ killGold);

            
            owner.Player.ChangeMyGold(killGold, eGoldChange.CogsDoubleReward);
            MsgDef.SyncEvent msgevent = new MsgDef.SyncEvent();
            // The event uses the editor_HpleakUpdate type, with id set to the caster, iArg1 to the
            // player ID and fArg2 to the gold gained.
            msgevent.eventType = (int)MsgDef.SyncType.editor_HpleakUpdate;
            msgevent.id = owner.ActorID;
            msgevent.iArg1 = owner.Player.ID;
            msgevent.fArg2 = killGold;
            // Only X and Z of the position are filled; Y keeps the default of the new
            // MsgDef.Vector3.
            msgevent.pos = new MsgDef.Vector3();
            msgevent.pos.vX = owner.Transform.Position.X;
            msgevent.pos.vZ = owner.Transform.Position.Z;
            owner.Battle.SyncSystem.PushBattleEvent(msgevent);
        }
    }
}
