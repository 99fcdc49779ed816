/*
 * Runs one attack cycle of an actor as a state of its state machine. On entry it starts timers for
 * the hit, the end of the swing and the attack cooldown, and each timer calls back into this
 * class. A CastSkill message can cancel the normal attack timers and schedule a skill cast and a
 * skill end instead, chosen by the skill row's BulletType and SwingAni. Each update checks the
 * target and falls back to IdleState when there is no valid one. Exit disposes the swing and skill
 * timers but leaves the cooldown timer running.
 */
using UnityEngine;

/// <summary>
/// 攻击状态
/// </summary>

namespace BattleManager
{
    public class AttackState : FSMState
    {
        /// <summary>
        /// 每次攻击的结束定时器
        /// </summary>
        private Timer _attackEndTask;
        /// <summary>
        /// 每次技能的结束定时器
        /// </summary>
        private Timer _skillEndTask;
        /// <summary>
        /// 结束攻击的CD定时器
        /// </summary>
        private Timer _attackIntervalTask;
        /// <summary>
        /// 攻击开始实施时的定时器
        /// </summary>
        private Timer _attackHitTask;
        /// <summary>
        /// 释放技能时的定时器
        /// </summary>
        private Timer _skillCastTask;
        /// <summary>
        /// 攻击组件
        /// </summary>
        private AttackComponent _attackComponent;
        /// <summary>
        /// 技能组件
        /// </summary>
        private SkillComponent _skillComponent;
        /// <summary>
        /// 属性组件
        /// </summary>
        private AttriComponent _attriComponent;

        /// <summary>
        /// Components are fetched again on every entry, and any cooldown timer left from an earlier
        /// entry is replaced, so each entry starts a full cycle.
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();
            //设置动画
            Owner.ChgActorState(ActorState.AttackSwing);

            _attackComponent = Owner.GetComponent<AttackComponent>(ComponentType.AttackComponent);
            _attriComponent = Owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);

            //攻击一次间隔
            float attackInterval = _attackComponent.GetAtkInterval();

            float frontSwing = _attackComponent.FrontSwing;
            // The hit is timed by FrontSwing, and attack() checks the target again when it fires,
            // because the target may have died or gone during the wind-up.
            _attackHitTask = Owner.AddTimer(frontSwing, 1, attack);
            
            // The swing end is capped by the attack interval, so the return to Idle is never timed
            // later than the cooldown; for example, TotalSwing 1.2 and interval 0.8 give 0.8.
            float totalSwing = MathHelper.Min(_attackComponent.TotalSwing, attackInterval);
            
            //结束一次攻击
            _attackEndTask = Owner.AddTimer(totalSwing, 1, attackEnd);

            //结束攻击
            if (_attackIntervalTask != null)
            {
                // OnExit does not dispose this timer, so one from the previous entry may still be
                // pending; disposing it keeps two timers from both calling ResetCD.
                _attackIntervalTask.DeposeTimer();
                _attackIntervalTask = null;
            }
            _attackIntervalTask = Owner.AddTimer(attackInterval, 1, () =>
            {
                // The field is cleared first so that OnUpdate and the next OnEnter see that no
                // cooldown timer is pending.
                _attackIntervalTask = null;
                //继续攻击
                _attackComponent.ResetCD();
            });

            //攻击前清除临时攻击属性
            _attriComponent.SubTmpAtkAttris();

            Owner.OnActorBeforeSwingEvent();
        }

        /// <summary>
        /// The swing and skill timers are disposed so none fires after the state is left; otherwise
        /// attackEnd would force Idle again or attack would hit from another state. The cooldown
        /// timer is not touched, so it keeps counting while the actor is in other states.
        /// </summary>
        public override void OnExit()
        {
            if (_attackEndTask != null)
            {
                _attackEndTask.DeposeTimer();
                _attackEndTask = null;
            }

            if (_attackHitTask != null)
            {
                _attackHitTask.DeposeTimer();
                _attackHitTask = null;
            }

            if (_skillCastTask != null)
            {
                _skillCastTask.DeposeTimer();
                _skillCastTask = null;
            }

            if (_skillEndTask != null)
            {
                _skillEndTask.DeposeTimer();
                _skillEndTask = null;
            }
        }

        /// <summary>
        /// Only CastSkill is handled, and true is returned once a CastSkillMessage has been
        /// processed. Any other message, or a CastSkill message that is not a CastSkillMessage,
        /// goes to the base handler.
        /// </summary>
        public override bool OnMessage(FSMMessage message)
        {
            switch (message.MessageType)
            {
                case FSMMessageType.CastSkill:
                    CastSkillMessage castSkillMessage = message as CastSkillMessage;
                    if (castSkillMessage != null)
                    {
                        var skillData = DataBaseConfig<SkillConfig>.Instance.GetData(castSkillMessage.SkillID);
                        // _skillComponent is set here, before any castSkill timer is scheduled,
                        // because castSkill calls it.
                        _skillComponent = Owner.GetComponent<SkillComponent>(ComponentType.SkillComponent);
                        // BulletType 3 cancels the pending normal hit and swing end and casts at
                        // the attack component's FrontSwing. It ends through attackEnd rather than
                        // castEnd, so the cooldown set by castSkill is not reset here and is left
                        // to the cooldown timer.
                        if (skillData.BulletType == 3)
                        {
                            //如果是召唤单位的技能，取消普攻的定时器
                            if (_attackEndTask != null)
                            {
                                _attackEndTask.DeposeTimer();
                                _attackEndTask = null;
                            }

                            if (_attackHitTask != null)
                            {
                                _attackHitTask.DeposeTimer();
                                _attackHitTask = null;
                            }

                            if (skillData.SwingAni == 2)
                            {
                                Owner.ChgActorState(ActorState.Attack3Swing);
                            }
                            else
                            {
                                Owner.ChgActorState(ActorState.AttackSwing);
                            }

                            _skillCastTask = Owner.AddTimer(_attackComponent.FrontSwing, 1, castSkill);
                            _skillEndTask = Owner.AddTimer(_attackComponent.TotalSwing, 1, attackEnd);
                        }
                        else
                        {
                            // SwingAni 2 keeps the normal hit and swing-end timers, so both the
                            // normal hit and the skill can fire, and whichever end timer fires
                            // first sends the actor to Idle.
                            if (skillData.SwingAni == 2)
                            {
                                Owner.ChgActorState(ActorState.Attack3Swing);
                                _skillCastTask = Owner.AddTimer(_attackComponent.FrontSwing, 1, castSkill);
                                _skillEndTask = Owner.AddTimer(_attackComponent.TotalSwing, 1, castEnd);
                            }
                            else if (skillData.SwingAni == 3)
                            {
                                //3攻击技能
                                Owner.ChgActorState(ActorState.Attack3Swing);
                                _skillCastTask = Owner.AddTimer(_attackComponent.FrontSwing, 1, castSkill);
                                _skillEndTask = Owner.AddTimer(_attackComponent.TotalSwing, 1, castEnd);
                                // Unlike SwingAni 2, this branch cancels the normal attack timers
                                // after scheduling the skill, so only the skill lands.
                                if (_attackEndTask != null)
                                {
                                    _attackEndTask.DeposeTimer();
                                    _attackEndTask = null;
                                }
                                if (_attackHitTask != null)
                                {
                                    _attackHitTask.DeposeTimer();
                                    _attackHitTask = null;
                                }
                            }
                            else if (skillData.SwingAni == 1)
                            {
                                //普攻后如果是技能
                                if (_attackEndTask != null)
                                {
                                    _attackEndTask.DeposeTimer();
                                    _attackEndTask = null;
                                }

                                if (_attackHitTask != null)
                                {
                                    _attackHitTask.DeposeTimer();
                                    _attackHitTask = null;
                                }
                                Owner.ChgActorState(ActorState.SkillSwing);
                                // This branch sets the cooldown at once rather than at the cast,
                                // and it times the cast and the end with the skill component's own
                                // FrontSwing and TotalSwing, not the attack component's.
                                _attackComponent.SetCD();
                                _skillCastTask = Owner.AddTimer(_skillComponent.FrontSwing, 1, castSkill);
                                _skillEndTask = Owner.AddTimer(_skillComponent.TotalSwing, 1, () =>
                                {
                                    // A new target is picked before castEnd, so the actor leaves
                                    // with whatever CanSenseTarget(null) returns.
                                    _attackComponent.SetTarget(_attackComponent.CanSenseTarget(null));

                                    castEnd();
                                });
                            }
                            else
                            {
                                // Any other SwingAni casts at once, with no animation change and
                                // no SetCD, and the normal attack timers keep running.
                                _skillComponent.CastSkill();
                            }

                        }

                        return true;
                    }

                    break;
            }

            return base.OnMessage(message);
        }

        /// <summary>
        /// The state goes to Idle when there is no target or the target is in the owner's own
        /// group. A dead target ends the state only while the actor is still in AttackSwing; once
        /// the hit or the cast has switched the actor state, the end timer finishes the cycle
        /// instead.
        /// </summary>
        public override void OnUpdate()
        {
            base.OnUpdate();

            //攻击方
            if (_attackComponent.Target == null || _attackComponent.Target.Player.MyGroup == Owner.Player.MyGroup)
            {
                _attackComponent.ResetTarget();
                _fsm.SetActiveState(typeof(IdleState));
            }
            else
            {
                if (_attackComponent.Target.Dead)
                {
                    if (Owner.CurrentState == ActorState.AttackSwing)
                    {
                        _attackComponent.ResetTarget();
                        _attackComponent.ResetCD();
                        // The cooldown is reset here, so a pending cooldown timer is disposed to
                        // stop it firing later.
                        if (_attackIntervalTask != null)
                        {
                            _attackIntervalTask.DeposeTimer();
                            _attackIntervalTask = null;
                        }
                        _fsm.SetActiveState(typeof(IdleState));
                    }
                }
            }
        }

        private void attackEnd()
        {
            _fsm.SetActiveState(typeof(IdleState));
        }

        private void attack()
        {
            // When the target is gone, the hit is skipped and the actor stays in AttackSwing until
            // the end timer moves it to Idle.
            if (_attackComponent.Target == null || _attackComponent.Target.Dead)
            {
                return;
            }
            Owner.ChgActorState(ActorState.Attack);
            _attackComponent.Attack(_attackComponent.Target);
        }

        private void castSkill()
        {
            // The attack cooldown is set at the moment of the cast, and castEnd later clears it.
            _attackComponent.SetCD();
            Owner.ChgActorState(ActorState.Skill);
            _skillComponent.CastSkill();
        }

        private void castEnd()
        {
            // The cooldown set at the cast is cleared before going to Idle, so the next attack
            // does not wait for the cooldown timer.
            _attackComponent.ResetCD();
            attackEnd();
        }
    }
}
