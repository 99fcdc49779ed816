/*
 * Applies every buff listed in the skill data to each target and plays the optional target effect.
 * It then clears the target's attack target and forces its AI state machine into IdleState.
 */
using System.Collections.Generic;
using UnityEngine;
namespace BattleManager
{

    public class ObsessionSkill : GeneralSkill
    {
        public ObsessionSkill()
            : base()
        { }

        public override void Excute(params object[] args)
        {
            _castCount++;
            Obsession(_owner, _skillTargetList, _data);
        }

        private void Obsession(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            DYLog.Log("冲冲冲。。。。");
            for (int i = 0; i < targets.Count;i++)
            {
                Actor aTarget = targets[i];
                // Every BuffId entry is added with the caster as source and 0 as the third
                // argument.
                for (int j = 0; j < skillData.BuffId.Length; j++)
                {
                    aTarget.GetComponent<BuffComponent>(ComponentType.BuffComponent).AddBuff(owner, skillData.BuffId[j], 0f);
                }
                if (skillData.EffectTarget != 0)
                {
                    aTarget.OnActorCreateEffectEvent(aTarget.ActorID, skillData.EffectTarget, aTarget.Transform.Position, 0);
                }
                AttackComponent comp = aTarget.GetComponent<AttackComponent>(ComponentType.AttackComponent);
                // The attack target is cleared before the state change, so the idle state starts
                // with no attack target carried over.
                comp.SetTarget(null);
                aTarget.GetComponent<AIComponent>(ComponentType.AIComponent).FSM.SetActiveState(typeof(IdleState));
            }
        }
    }
}
