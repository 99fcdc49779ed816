using System;
using System.Collections.Generic;
using UnityEngine;

public enum GameEventType
{
    ClickPlacement,
}

/// <summary>
/// Base of the events fired through GameEventCenter; Type picks the listeners called.
/// </summary>
public class GameEvent
{
    public GameEventType Type;
}

/// <summary>
/// A placement spot was tapped: Index is the spot's zero-based index, Position where it stands.
/// </summary>
public class ClickPlacementEvent : GameEvent
{
    public int Index;
    public Vector3 Position;
}

/// <summary>
/// Hands out the same event object for a type every time, so a caller fills it afresh before each
/// fire and no listener may keep it.
/// </summary>
public class GameEventPool : MonoBehaviour
{
    private readonly Dictionary<GameEventType, GameEvent> _events = new Dictionary<GameEventType, GameEvent>();

    public T GetEvent<T>(GameEventType type) where T : GameEvent, new()
    {
        GameEvent pooled;
        _events.TryGetValue(type, out pooled);
        T e = pooled as T;
        if (e == null)
        {
            e = new T();
            e.Type = type;
            _events[type] = e;
        }
        return e;
    }
}

/// <summary>
/// Calls the listeners of an event's type at once, in the order they were added.
/// </summary>
public class GameEventCenter : MonoBehaviour
{
    private readonly Dictionary<GameEventType, Action<GameEvent>> _listeners = new Dictionary<GameEventType, Action<GameEvent>>();

    public void AddListener(GameEventType type, Action<GameEvent> listener)
    {
        Action<GameEvent> listeners;
        _listeners.TryGetValue(type, out listeners);
        _listeners[type] = listeners + listener;
    }

    /// <summary>
    /// A type without listeners is dropped.
    /// </summary>
    public void FireEvent(GameEvent e)
    {
        Action<GameEvent> listeners;
        if (_listeners.TryGetValue(e.Type, out listeners) && listeners != null)
        {
            listeners(e);
        }
    }
}
