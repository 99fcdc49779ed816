using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The recorded frames of a battle, in order, waiting to be replayed.
/// </summary>
public class ReplayData : MonoBehaviour
{
    private readonly Queue<MsgDef.SyncFrameEventData> _eventQueue = new Queue<MsgDef.SyncFrameEventData>();

    /// <summary>
    /// The same queue for the life of this object, so holders of it see each Init.
    /// </summary>
    public Queue<MsgDef.SyncFrameEventData> EventQueue
    {
        get { return _eventQueue; }
    }

    /// <summary>
    /// Replaces the queued frames with those of outputList, in their order.
    /// </summary>
    public void Init(MsgDef.FightOutputList outputList)
    {
        _eventQueue.Clear();
        foreach (var frame in outputList.eventList)
        {
            _eventQueue.Enqueue(frame);
        }
    }
}
