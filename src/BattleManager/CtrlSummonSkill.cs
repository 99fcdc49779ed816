/*
 * Casting moves the first target into the caster's group, forces that target's AI state machine to
 * idle, and plays the configured effect at its position.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleManager
{
    public class CtrlSummonSkill : SkillBase
    {
        public CtrlSummonSkill()
        {
            
        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            CtrlSummon(_owner, _skillTargetList, _data);
        }

        void CtrlSummon(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("我这福利好，还不跳槽过来。");
            owner.Battle.ChangeGroup(owner, targets[0]);
            // Forcing idle replaces whatever AI state the target held when it changed sides.
            targets[0].GetComponent<AIComponent>(ComponentType.AIComponent).FSM.SetActiveState(typeof(IdleState));
            targets[0].OnActorCreateEffectEvent(targets[0].ActorID, _data.EffectTarget, targets[0].Transform.Position, 0);
        }
    }
}
