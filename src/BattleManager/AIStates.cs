/*
 * Here is the actor AI's state machine. IdleState decides each update whether to attack or move.
 * MoveState chases the target, or walks the waypoints when there is none, and hands over to Attack
 * or Idle once in range. WaitingState counts down a time delivered by a message, then returns to
 * Idle. GlobalState drains stun and holds the actor in Idle meanwhile, and it turns a Wait message
 * into WaitingState. Idle and Move share the AttackComponent's target and sense a new one whenever
 * the current one can no longer be attacked.
 */
namespace BattleManager
{
    /// <summary>
    /// 待机：寻找目标，够得着就攻击，否则前进。
    /// </summary>
    public class IdleState : FSMState
    {
        public override void OnEnter()
        {
            Owner.ChgActorState(ActorState.Idle);
        }

        public override void OnUpdate()
        {
            // While stunned the state does nothing, and GlobalState keeps the actor in Idle until
            // stun reaches zero.
            if (isStunned())
            {
                return;
            }
            AttackComponent attack = Owner.GetComponent<AttackComponent>(ComponentType.AttackComponent);
            Actor target = attack.Target;
            // A null, dead, hidden or invincible target is replaced by the nearest attackable
            // enemy, which may itself be null.
            if (!attack.CanAttack(target))
            {
                target = attack.CanSenseTarget(null);
                attack.SetTarget(target);
            }
            if (target != null && attack.InRange(target))
            {
                // When the target is in range but the attack is cooling down, the actor stays Idle
                // and tries again next update instead of moving.
                if (!attack.IsCD)
                {
                    _fsm.SetActiveState(typeof(AttackState));
                }
                return;
            }
            // A null target also reaches this line, so an idle actor with no enemy in sense range
            // starts moving.
            _fsm.SetActiveState(typeof(MoveState));
        }
    }

    /// <summary>
    /// 移动：追向目标直到进入攻击范围，没有目标时沿路点走向敌方。
    /// </summary>
    public class MoveState : FSMState
    {
        private MovementComponent _movement;
        private AttackComponent _attack;

        public override void OnEnter()
        {
            Owner.ChgActorState(ActorState.Move);
            // The components are cached here, so OnExit and OnUpdate rely on OnEnter having run
            // first.
            _movement = Owner.GetComponent<MovementComponent>(ComponentType.MovementComponent);
            _attack = Owner.GetComponent<AttackComponent>(ComponentType.AttackComponent);
        }

        public override void OnExit()
        {
            _movement.Stop();
        }

        public override void OnUpdate()
        {
            if (isStunned())
            {
                return;
            }
            Actor target = _attack.Target;
            if (!_attack.CanAttack(target))
            {
                target = _attack.CanSenseTarget(null);
                _attack.SetTarget(target);
            }
            if (target == null)
            {
                // An ongoing waypoint walk is not restarted each update.
                if (!_movement.Moving)
                {
                    _movement.FollowWaypoints();
                }
                return;
            }
            if (_attack.InRange(target))
            {
                _movement.Stop();
                // If the target is in range during cooldown, the actor goes to Idle, which waits
                // out the cooldown before attacking.
                _fsm.SetActiveState(_attack.IsCD ? typeof(IdleState) : typeof(AttackState));
                return;
            }
            _movement.MoveTo(target.Transform.Position);
        }
    }

    /// <summary>
    /// 等待：征召角色等到放行(等待时间用完)再回到待机。
    /// </summary>
    public class WaitingState : FSMState
    {
        private float _waitTime;

        public override void OnEnter()
        {
            Owner.ChgActorState(ActorState.Idle);
        }

        public override void OnUpdate()
        {
            // _waitTime comes from OnMessage. GlobalState switches to this state before passing
            // the message on, so the time is loaded after OnEnter.
            _waitTime -= Owner.Battle.DeltaTime;
            if (_waitTime <= 0)
            {
                _fsm.SetActiveState(typeof(IdleState));
            }
        }

        public override bool OnMessage(FSMMessage message)
        {
            WaitMessage waitMessage = message as WaitMessage;
            if (waitMessage == null)
            {
                return false;
            }
            _waitTime = waitMessage.Time;
            return true;
        }
    }

    /// <summary>
    /// 全局状态：晕眩按秒减少，晕眩中停在待机；等待消息把角色送进等待状态。
    /// </summary>
    public class GlobalState : FSMState
    {
        public override void OnUpdate()
        {
            AttriComponent attri = Owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            float stun = attri.Get(AttriType.stun);
            if (stun <= 0)
            {
                return;
            }
            // Subtracting min(stun, DeltaTime) keeps stun from going below zero. With stun 0.05
            // and DeltaTime 0.02, it goes to 0.03, then 0.01, then 0.
            attri.Add(AttriType.stun, -System.Math.Min(stun, Owner.Battle.DeltaTime));
            if (!(_fsm.ActiveState is IdleState))
            {
                _fsm.SetActiveState(typeof(IdleState));
            }
        }

        public override bool OnMessage(FSMMessage message)
        {
            if (message.MessageType != FSMMessageType.Wait)
            {
                return false;
            }
            // The state switches first so WaitingState can read the time. The return value tells
            // whether it accepted the message.
            _fsm.SetActiveState(typeof(WaitingState));
            return _fsm.ActiveState.OnMessage(message);
        }
    }
}
