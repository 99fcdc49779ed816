/*
 * Gives an actor AI control through a finite state machine: Init builds a global state plus move,
 * idle, attack and waiting states, Update steps the machine each frame, and collision waits and
 * owner changes are routed into it.
 */
using UnityEngine;

namespace BattleManager
{
    /// <summary>
    /// 角色自身拥有的组件，ai控制角色。
    /// </summary>
    public class AIComponent : ActorComponent
    {
        private FiniteStateMachine _fsm;

        public AIComponent()
        {
        }

        public FiniteStateMachine FSM { get { return _fsm; } }

        public override void Init()
        {
            _fsm = new FiniteStateMachine();
            _fsm.Owner= _actor;
            //待机
            IdleState Idle = new IdleState();
            MoveState Move = new MoveState();
            AttackState Attack = new AttackState();
            //征召角色在等待城门开启
            WaitingState Waiting = new WaitingState();
            //全局状态需要在局部状态之前添加
            GlobalState global = new GlobalState();

            _fsm.SetGlobalState(global);

            _fsm.AddState(Move, null);

            _fsm.AddState(Idle, null);

            _fsm.AddState(Attack, null);

            // The machine starts in Move; Waiting is registered only after this call, so it is not
            // the initial state.
            _fsm.Init(Move);

            _fsm.AddState(Waiting, null);

            _actor.ActorChangeOwnerEvent += ToIdle;

            base.Init();
        }

        public override void Update(float deltaTime)
        {
            _fsm.Update();
        }

        public void WaitingForCollision(float deltaTime)
        {
            // Wraps the frame time in a message so the active state can handle the wait.
            _fsm.HandlerMessage(new WaitMessage(deltaTime));
        }

        private void ToIdle()
        {
            _fsm.SetActiveState(typeof(IdleState));
        }

    }
}
