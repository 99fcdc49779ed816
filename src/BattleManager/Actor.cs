/*
 * Actor keeps its components in a map by ComponentType and in an ordered list that drives their
 * lifecycle. Its events let subscribed components hear of death, burial, damage, focus, movement,
 * effects and gold. The constructor attaches the TransformComponent and BuildDone initialises it.
 * StartComponents then calls Init on the other components and Start on all of them, in the order
 * they were added. Update runs BeforeUpdate on each component, then Update on each, stopping once
 * the actor is dead. Death and burial mark the actor Dead and hand it to Battle.RemoveActor.
 */
using System;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 战斗角色：组件的容器，并转发角色事件给订阅的组件。
    /// </summary>
    public class Actor
    {
        /// <summary>
        /// Adding a second component of the same type replaces the map entry, but both stay in the
        /// list and both receive lifecycle calls.
        /// </summary>
        private Dictionary<ComponentType, ActorComponent> _components = new Dictionary<ComponentType, ActorComponent>();
        private List<ActorComponent> _componentList = new List<ActorComponent>();
        private TransformComponent _transform;

        public int ActorID;
        public int DataID;
        public int TypeID;
        public ActorType ActorType;
        public int MyBattleLine;
        public bool Dead;
        public ActorState CurrentState;
        public Battle Battle;
        public Player Player;

        public event Action<Actor> ActorDeadEvent;
        public event Action<Actor> ActorBuryEvent;
        public event Action<Actor> ActorAfterDeadEvent;
        public event Action<Actor> ActorKillEvent;
        public event Action<DamageSource> ActorUnderAttackEvent;
        public event Action<AttriType, float> ActorAttriChgEvent;
        public event Action<Actor> ActorBecomeFocusEvent;
        public event Action ActorFocusStateChangeEvent;
        public event Action ActorBeforeSwingEvent;
        public event Action ActorChangeBattleLineEvent;
        public event Action ActorChangeOwnerEvent;
        public event Action<ActorState> ActorChgStateEvent;
        public event Action<Vector3> ActorChgPositionEvent;
        public event Action<int, int, Vector3, float> ActorCreateEffectEvent;
        public event Action<int, int, int, int> ActorCreateBulletEvent;
        public event Action<int, int, int> ActorRobGoldEvent;
        public event Action<Vector3> ActorShowDodgeFontEvent;

        /// <summary>
        /// Every actor holds its own TransformComponent, which the other components look up in Init.
        /// </summary>
        public Actor(Vector3 position)
        {
            _transform = new TransformComponent();
            _transform.Position = position;
            AddComponent(ComponentType.TransformComponent, _transform);
        }

        public TransformComponent Transform { get { return _transform; } }

        public void AddComponent(ComponentType type, ActorComponent component)
        {
            _components[type] = component;
            _componentList.Add(component);
            component.SetOwner(this);
        }

        /// <summary>
        /// This returns null when no component of that type was added, or when the stored one is
        /// not a T.
        /// </summary>
        public T GetComponent<T>(ComponentType type) where T : ActorComponent
        {
            ActorComponent component;
            _components.TryGetValue(type, out component);
            return component as T;
        }

        /// <summary>
        /// The builder has attached every component; the actor now has its final id.
        /// </summary>
        public void BuildDone()
        {
            // Only the transform is initialised here, so other components can look it up during
            // their own Init.
            _transform.Init();
        }

        /// <summary>
        /// Runs once the battle has given the actor its player and line, in the order the
        /// components were added.
        /// </summary>
        public void StartComponents()
        {
            // The loop starts at 1 because index 0 is always the transform, added in the
            // constructor and already initialised in BuildDone. Every Init finishes before any
            // Start, so Start can use what other components set up in Init.
            for (int i = 1; i < _componentList.Count; i++)
            {
                _componentList[i].Init();
            }
            for (int i = 0; i < _componentList.Count; i++)
            {
                _componentList[i].Start();
            }
        }

        public void Update(float deltaTime)
        {
            // Dead is rechecked before each component. If one component kills the actor, the rest
            // skip this update and the Update loop does not run at all.
            for (int i = 0; i < _componentList.Count && !Dead; i++)
            {
                _componentList[i].BeforeUpdate(deltaTime);
            }
            for (int i = 0; i < _componentList.Count && !Dead; i++)
            {
                _componentList[i].Update(deltaTime);
            }
        }

        public void Deposed()
        {
            for (int i = 0; i < _componentList.Count; i++)
            {
                _componentList[i].Deposed();
            }
        }

        public Timer AddTimer(float interval, int count, OnTime task)
        {
            // The timer lives in the battle's TimerSystem and carries this actor along with it.
            return Battle.TimerSystem.AddTimer(interval, count, task, this);
        }

        public void ChgActorState(ActorState state)
        {
            CurrentState = state;
            if (ActorChgStateEvent != null) ActorChgStateEvent(state);
        }

        /// <summary>
        /// Moves to the cell of the given line's map; Battle.ActorChangeBattleLine moves the lists.
        /// </summary>
        public void ChangeBattleLine(int line, Point cell)
        {
            // The battle moves the lists first. Only then is the cell resolved through
            // GetBattleMap, which reads MyBattleLine.
            Battle.ActorChangeBattleLine(this, line);
            _transform.Position = GetBattleMap().GetGridPosition(cell.X, cell.Y);
            if (ActorChangeBattleLineEvent != null) ActorChangeBattleLineEvent();
        }

        public Map GetBattleMap()
        {
            return Battle.GetMap(MyBattleLine);
        }

        public List<Actor> GetBattleLineActors(GroupDef group)
        {
            return Battle.GetBattleLineActors(MyBattleLine, group);
        }

        /// <summary>
        /// Dies once: timers and skills hear of it, the killer's player gets the KillGold and the
        /// battle drops the actor.
        /// </summary>
        public void OnActorDeadEvent(Actor killer)
        {
            // A second death call returns here, so gold, the kill event and removal happen only
            // once.
            if (Dead)
            {
                return;
            }
            Dead = true;
            CurrentState = ActorState.Dead;
            if (ActorDeadEvent != null) ActorDeadEvent(killer);
            // Gold and the kill event go only to a killer owned by a different player. A null
            // killer, a killer without a player, or one from the same player gives nothing.
            if (killer != null && killer.Player != null && killer.Player != Player)
            {
                DataComponent dataComponent = GetComponent<DataComponent>(ComponentType.DataComponent);
                // No gold is paid when the actor has no DataComponent or its data record is null.
                if (dataComponent != null && dataComponent.GetData() != null)
                {
                    killer.Player.ChangeMyGold(dataComponent.GetData().KillGold, eGoldChange.Kill);
                }
                killer.OnActorKillEvent(this);
            }
            Battle.RemoveActor(this);
        }

        /// <summary>
        /// Removes the actor without a corpse; a living actor dies on the way, without a kill.
        /// </summary>
        public void OnActorBuryEvent(Actor source)
        {
            // A living actor that is buried raises ActorDeadEvent with source as the killer, but
            // nobody gets gold or a kill event. An actor that is already dead only raises
            // ActorBuryEvent.
            if (!Dead)
            {
                Dead = true;
                CurrentState = ActorState.Dead;
                if (ActorDeadEvent != null) ActorDeadEvent(source);
            }
            if (ActorBuryEvent != null) ActorBuryEvent(source);
            Battle.RemoveActor(this);
        }

        public void OnActorAfterDeadEvent(Actor source)
        {
            if (ActorAfterDeadEvent != null) ActorAfterDeadEvent(source);
        }

        public void OnActorKillEvent(Actor victim)
        {
            if (ActorKillEvent != null) ActorKillEvent(victim);
        }

        public void OnActorUnderAttackEvent(DamageSource damageSource)
        {
            AttriComponent attriComponent = GetComponent<AttriComponent>(ComponentType.AttriComponent);
            // Dead actors and actors without attributes ignore the hit completely: no focus
            // change, no damage and no event.
            if (Dead || attriComponent == null)
            {
                return;
            }
            FocusComponent focusComponent = GetComponent<FocusComponent>(ComponentType.ForcusComponent);
            if (focusComponent != null && damageSource.Atker != null)
            {
                // FocusComponent records the latest attacker before the damage is applied.
                focusComponent.AckSource = damageSource.Atker;
            }
            // Damage is applied before subscribers hear ActorUnderAttackEvent, so they see the
            // updated attributes.
            attriComponent.TakenDamage(damageSource);
            if (ActorUnderAttackEvent != null) ActorUnderAttackEvent(damageSource);
        }

        public void OnActorAttriChgEvent(AttriType attriType, float value)
        {
            if (ActorAttriChgEvent != null) ActorAttriChgEvent(attriType, value);
        }

        public void OnActorBecomeFocusEvent(Actor source)
        {
            if (ActorBecomeFocusEvent != null) ActorBecomeFocusEvent(source);
        }

        public void OnActorFocusStateChangeEvent()
        {
            if (ActorFocusStateChangeEvent != null) ActorFocusStateChangeEvent();
        }

        public void OnActorBeforeSwingEvent()
        {
            if (ActorBeforeSwingEvent != null) ActorBeforeSwingEvent();
        }

        public void OnActorChangeOwnerEvent()
        {
            if (ActorChangeOwnerEvent != null) ActorChangeOwnerEvent();
        }

        public void OnActorChgPositionEvent(Vector3 pos)
        {
            if (ActorChgPositionEvent != null) ActorChgPositionEvent(pos);
        }

        public void OnActorCreateEffectEvent(int actorID, int effectID, Vector3 pos, float time = 0)
        {
            if (ActorCreateEffectEvent != null) ActorCreateEffectEvent(actorID, effectID, pos, time);
        }

        public void OnActorCreateBulletEvent(int bulletActorID, int bulletConfigID, int sourceID, int targetID)
        {
            if (ActorCreateBulletEvent != null) ActorCreateBulletEvent(bulletActorID, bulletConfigID, sourceID, targetID);
        }

        public void OnActorRobGoldEvent(int gold, int kind, int playerID)
        {
            if (ActorRobGoldEvent != null) ActorRobGoldEvent(gold, kind, playerID);
        }

        public void OnActorShowDodgeFontEvent(Vector3 pos)
        {
            if (ActorShowDodgeFontEvent != null) ActorShowDodgeFontEvent(pos);
        }
    }
}
