/*
 * Casting summons one creature at the caster's position, on its player and battle line. It then
 * overwrites the copy's attributes and may give it skills from the skill data. Two sync events
 * follow, one for the refreshed attributes and one for the summon transition.
 */
using System.Collections.Generic;

namespace BattleManager
{
    public class BladeMasterSkill : SkillBase
    {
        public BladeMasterSkill()
        {

        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            BladeMaster(_owner, _skillTargetList);
        }

        void BladeMaster(Actor owner, List<Actor> targets)
        {
            MelreNo.Log("剑圣分身");
            Vector3 pos = owner.Transform.Position;
            Actor copy = owner.Battle.AddActor(ActorType.Creature, pos, owner.Player, _data.SummonID[0], owner.MyBattleLine, CreateActorType.Normal);
            var copyAttri = copy.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            // ChangeAttriId and ChangeAttriNum are paired by index, so ChangeAttriNum must be at
            // least as long; Set replaces each value rather than adding to it.
            for (int i = 0; i < _data.ChangeAttriId.Length; i++)
            {
                copyAttri.Set((AttriType)_data.ChangeAttriId[i], _data.ChangeAttriNum[i]);
            }
            // A zero in the first SummonSkill slot means no skills are granted.
            if (_data.SummonSkill[0] != 0)
            {
                copy.GetComponent<SkillComponent>(ComponentType.SkillComponent).AddSkills(_data.SummonSkill);
            }
            MsgDef.SyncEvent refreshEvent = new MsgDef.SyncEvent();
            refreshEvent.eventType = (int)MsgDef.SyncType.editor_AttriRefresh;
            refreshEvent.id = copy.ActorID;
            copy.Battle.SyncSystem.PushBattleEvent(refreshEvent);
            
            MsgDef.SyncEvent transEvent = new MsgDef.SyncEvent();
            transEvent.eventType = (int)MsgDef.SyncType.editor_SummonTransEvent;
            transEvent.id = copy.ActorID;
            copy.Battle.SyncSystem.PushBattleEvent(transEvent);
        }
    }
}
