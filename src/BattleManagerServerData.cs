/*
 * Plain data holders for server sync: one frame's events and per-actor server positions with a
 * timestamp, and one actor's server-reported movement, state and speed.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServerEventFrame
{
    public float timeStamp;
    public MsgDef.SyncFrameEvent frameEvents;
    public Dictionary<int, FramePosition> serverPositionDict;
    public int frame;
    public bool synced = false;
}

public class ActorServerState
{
    public BattleManager.MovingState movingState;
    public BattleManager.ActorState actorState;
    public Vector3 currentWaypoint;
    public int actorID;
    public FramePosition serverPosition;
    public float serverSpeed;
}
