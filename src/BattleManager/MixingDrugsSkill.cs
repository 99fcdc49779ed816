/*
 * When the caster owns skill 217532, casting cuts that skill's current cooldown by a random amount
 * and pushes an editor_skillCD sync event with the reduction.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace BattleManager
{
    public class MixingDrugsSkill : SkillBase
    {
        public MixingDrugsSkill()
        {
            
        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            MixingDrugs(_owner, _skillTargetList, _data);
        }

        void MixingDrugs(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("a一下，练一点。");
            SkillBase skill = null;
            // If the caster lacks that skill, the cast only raises the count.
            if(owner.GetComponent<SkillComponent>(ComponentType.SkillComponent).UnitAllSkills.TryGetValue(217532,out skill))
            {
                // SpecialValue packs two bounds: the value divided by 100 gives min and the last
                // two digits give max, so 310 yields min 3 and max 10.
                var min = ((int)skillData.SpecialValue) / 100;
                var max = ((int)skillData.SpecialValue) % 100;
                int cdReduction = owner.Battle.random.Range(min, max);
                skill.CurCDTime -= cdReduction;
                MsgDef.SyncEvent msgevent = new MsgDef.SyncEvent();
                msgevent.eventType = (int)MsgDef.SyncType.editor_skillCD;
                msgevent.id = owner.ActorID;
                msgevent.iArg1 = 217532;
                msgevent.fArg2 = cdReduction;
                _owner.Battle.SyncSystem.PushBattleEvent(msgevent);
            }
        }
    }
}
