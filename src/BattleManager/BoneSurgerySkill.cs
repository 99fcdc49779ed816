/*
 * Buries each skill target on behalf of the caster and plays an optional effect on it. It then
 * heals the caster's side by a fixed amount per buried target. The owner's group picks the side:
 * Left heals LeftGOW, anything else heals RightGOW.
 */
using System.Collections.Generic;
using UnityEngine;
namespace BattleManager
{

    public class BoneSurgerySkill : GeneralSkill
    {
        public BoneSurgerySkill()
            : base()
        { }

        public override void Excute(params object[] args)
        {
            _castCount++;
            BoneSurgery(_owner, _skillTargetList, _data);
        }

        private void BoneSurgery(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            DYLog.Log("这才是真的献祭啊，我不服。。。。");
            for (int i = 0; i < targets.Count; i++)
            {
                Actor target = targets[i];
                target.OnActorBuryEvent(owner);
                if (skillData.EffectTarget != 0)
                {
                    target.OnActorCreateEffectEvent(target.ActorID, skillData.EffectTarget, target.Transform.Position, 0);
                }
            }
            // Healing scales with the count: AHarmValue 50 and 3 targets recover 150, and an empty
            // list recovers 0.
            if (owner.Player.MyGroup == GroupDef.Left)
            {
                owner.Battle.LeftGOW.GetComponent<AttriComponent>(ComponentType.AttriComponent).RecoverHp(skillData.AHarmValue * targets.Count);
            }
            else
            {
                owner.Battle.RightGOW.GetComponent<AttriComponent>(ComponentType.AttriComponent).RecoverHp(skillData.AHarmValue * targets.Count);
            }
        }
    }
}
