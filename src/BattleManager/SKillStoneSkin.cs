/*
 * Stuns attackers that strike the owner with weaponType 1. CheckCondition replaces the default
 * trigger test. It rejects a cast once MaxCastCount is reached (-1 means unlimited) or while the
 * skill is cooling down, rebuilds the target list from the FocusComponent's AckSource, and calls
 * readyCast only when that source qualifies. Excute then applies each configured buff to each
 * target, clears the target's attack target, puts its AI into the idle state, sets its stun
 * attribute to 1 and plays the target effect if one is set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{	
	/// <summary>
	/// 石化术：降低目标的防御型 并 对目标施加晕眩效果 
	/// </summary>
    public class SKillStoneSkin : SkillBase
    {
	    public SKillStoneSkin() : base()
		{
			
		}


		public override bool CheckCondition(params object[] args)
        {
            if (_triggerCondition.MaxCastCount != -1 && _castCount >= _triggerCondition.MaxCastCount)
            {
                return false;
            }
            if (_isCoolDown)
            {
                return false;
            }
            // The list is cleared on every check, so a target from an earlier trigger is not
            // reused, and afterwards it holds at most one actor.
            _skillTargetList.Clear();
            Actor attackSource = _owner.GetComponent<FocusComponent>(ComponentType.ForcusComponent).AckSource;
            if (attackSource != null&&attackSource.GetComponent<AttriComponent>(ComponentType.AttriComponent).Get(AttriType.weaponType)==1.0f)
            {
                _skillTargetList.Add(attackSource);
            }
            if (_skillTargetList.Count < 1)
            {
                return false;
            }
            readyCast();
            return true;
        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            StunSkill(_owner, _skillTargetList, _data);
        }

        private void StunSkill(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            for (int i = 0; i < targets.Count; i++)
            {
                for (int j = 0; j < skillData.BuffId.Length; j++)
                {
                    var attri = targets[i].GetComponent<AttriComponent>(ComponentType.AttriComponent);
                    // checkCouldCast is evaluated separately for each buff entry, and the weapon
                    // type is tested again at cast time. When it passes, the attack reset, idle
                    // state and stun are repeated for every buff entry.
                    if (checkCouldCast() && (int) attri.Get(AttriType.weaponType) == 1)
                    {
                        targets[i].GetComponent<BuffComponent>(ComponentType.BuffComponent)
                            .AddBuff(owner, skillData.BuffId[j]);
                        AttackComponent attackCmp =
                            targets[i].GetComponent<AttackComponent>(ComponentType.AttackComponent);
                        attackCmp.SetTarget(null);
                        targets[i].GetComponent<AIComponent>(ComponentType.AIComponent).FSM
                            .SetActiveState(typeof(IdleState));
                        targets[i].GetComponent<AttriComponent>(ComponentType.AttriComponent)
                            .Set(AttriType.stun, 1.0f);

                        if (skillData.EffectTarget != 0)
                        { 
                            targets[i].OnActorCreateEffectEvent(targets[i].ActorID, skillData.EffectTarget, targets[i].Transform.Position);
                        }
                    }

                }
            }
        }
    }
}
