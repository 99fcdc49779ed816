/*
 * Replays a recorded battle by handing out decoded sync-frame events one at a time from
 * ReplayData's queue. Init must run first, since GetNextEvent returns null until it has.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MsgDef;

public class BattleReplay : MonoBehaviorSingleton<BattleReplay> {
    
    Queue<SyncFrameEventData> _eventQueue = new Queue<SyncFrameEventData>();
    
    FightOutputList _eventList;

	float _delayTime = 60f;
    private bool _inited = false;

    public FightOutputList EventList {
        get { return _eventList; }
    }

    // Use this for initialization
    void Start () {
 
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    public void Init(float time = 0)
    {
        // The queue object is shared with ReplayData, so each dequeue here also removes the frame
        // there.
        _eventQueue = MonoBehaviorSingleton<ReplayData>.Instance.EventQueue;

        // A start time at or under _delayTime replays from the first frame.
        if(time <= _delayTime)
        {
            _inited = true;
            return;
        }

        // Each skipped frame counts as one server interval: with time 70 and interval 0.1,
        // fakeTime starts at 10 and about 100 frames are fed to InitOnlook.
        var fakeTime = time - _delayTime;
        var interval = BattleField.Instance.ServerUpdateInterval;
        while (_eventQueue.Count > 0)
        {
            if (fakeTime > 0)
            {
                fakeTime -= interval;
                var syncData = _eventQueue.Dequeue();
                var eventData = NetworkLib.MsgFormat.DecodeMsg(NetworkLib.MsgFormat.eMsgID.SyncFrameEvent, syncData.data) as SyncFrameEvent;

                BattleField.Instance.InitOnlook(eventData);
                continue;
            }

            break;
        }

        _inited = true;
    }

    public SyncFrameEvent GetNextEvent()
    {
        if(_inited && _eventQueue.Count > 0)
        {
            var syncData = _eventQueue.Dequeue();
            return NetworkLib.MsgFormat.DecodeMsg(NetworkLib.MsgFormat.eMsgID.SyncFrameEvent, syncData.data) as SyncFrameEvent;
        }

        return null;   
    }
}
