using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The client's battle scene: where each live actor stands, as of the last frame applied.
/// </summary>
public class BattleField : MonoBehaviour
{
    public static BattleField Instance;

    /// <summary>
    /// Seconds of battle that one server frame stands for.
    /// </summary>
    public float ServerUpdateInterval = 0.02f;

    /// <summary>
    /// Actor id -> position.
    /// </summary>
    public Dictionary<int, Vector3> Actors = new Dictionary<int, Vector3>();

    /// <summary>
    /// frameCount of the last frame applied.
    /// </summary>
    public int Frame;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Applies frame at once, playing no effect. Only appearing, moving, dying and buried actors
    /// change the picture; a move of an actor not on the field is dropped, so the dead stay gone.
    /// </summary>
    public void InitOnlook(MsgDef.SyncFrameEvent frame)
    {
        foreach (var e in frame.eventList)
        {
            switch (e.eventType)
            {
                case MsgDef.eBattleEvent.EVT_ACTOR_APPEAR:
                    Actors[e.id] = ToVector3(e.pos);
                    break;
                case MsgDef.eBattleEvent.EVT_CHG_POSITION:
                case MsgDef.eBattleEvent.EVT_CHANGE_BATTLELINE:
                    if (Actors.ContainsKey(e.id))
                    {
                        Actors[e.id] = ToVector3(e.pos);
                    }
                    break;
                case MsgDef.eBattleEvent.EVT_ACTOR_DEAD:
                case MsgDef.eBattleEvent.EVT_ACTOR_BURY:
                    Actors.Remove(e.id);
                    break;
            }
        }
        Frame = frame.frameCount;
    }

    private static Vector3 ToVector3(MsgDef.Vector3 pos)
    {
        if (pos == null)
        {
            return new Vector3(0f, 0f, 0f);
        }
        return new Vector3(pos.vX, pos.vY, pos.vZ);
    }
}
