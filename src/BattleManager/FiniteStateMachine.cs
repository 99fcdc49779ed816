using System;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 有限状态机：一个全局状态加上一个当前状态。
    /// </summary>
    public class FiniteStateMachine
    {
        public Actor Owner;

        private Dictionary<Type, FSMState> _states = new Dictionary<Type, FSMState>();
        private FSMState _globalState;
        private FSMState _activeState;

        public FSMState ActiveState { get { return _activeState; } }

        public void SetGlobalState(FSMState state)
        {
            state.SetMachine(this);
            _globalState = state;
        }

        /// <summary>
        /// The second argument is kept for the callers; the states take no parameter.
        /// </summary>
        public void AddState(FSMState state, object param)
        {
            state.SetMachine(this);
            _states[state.GetType()] = state;
        }

        public void Init(FSMState state)
        {
            _activeState = state;
            state.OnEnter();
        }

        public void Update()
        {
            if (_globalState != null)
            {
                _globalState.OnUpdate();
            }
            if (_activeState != null)
            {
                _activeState.OnUpdate();
            }
        }

        /// <summary>
        /// The active state is offered the message first, then the global one.
        /// </summary>
        public bool HandlerMessage(FSMMessage message)
        {
            if (_activeState != null && _activeState.OnMessage(message))
            {
                return true;
            }
            return _globalState != null && _globalState.OnMessage(message);
        }

        /// <summary>
        /// Leaves the active state and enters the registered state of that type.
        /// </summary>
        public void SetActiveState(Type stateType)
        {
            FSMState state;
            if (!_states.TryGetValue(stateType, out state))
            {
                return;
            }
            if (_activeState != null)
            {
                _activeState.OnExit();
            }
            _activeState = state;
            state.OnEnter();
        }
    }

    public abstract class FSMState
    {
        protected FiniteStateMachine _fsm;

        public Actor Owner { get { return _fsm.Owner; } }

        public void SetMachine(FiniteStateMachine fsm)
        {
            _fsm = fsm;
        }

        public virtual void OnEnter()
        {
        }

        public virtual void OnExit()
        {
        }

        public virtual void OnUpdate()
        {
        }

        /// <summary>
        /// True when the state has handled the message.
        /// </summary>
        public virtual bool OnMessage(FSMMessage message)
        {
            return false;
        }

        protected bool isStunned()
        {
            return Owner.GetComponent<AttriComponent>(ComponentType.AttriComponent).Get(AttriType.stun) > 0;
        }
    }

    public class FSMMessage
    {
        public FSMMessageType MessageType;

        public FSMMessage(FSMMessageType messageType)
        {
            MessageType = messageType;
        }
    }

    /// <summary>
    /// Asks the attack state to cast the skill in its swing.
    /// </summary>
    public class CastSkillMessage : FSMMessage
    {
        public int SkillID;

        public CastSkillMessage(int skillID) : base(FSMMessageType.CastSkill)
        {
            SkillID = skillID;
        }
    }

    /// <summary>
    /// Holds the actor for Time seconds.
    /// </summary>
    public class WaitMessage : FSMMessage
    {
        public float Time;

        public WaitMessage(float time) : base(FSMMessageType.Wait)
        {
            Time = time;
        }
    }
}
