/*
 * Each Update closes one frame. It numbers the frame, moves every pending event into it, empties
 * the pending list and appends the frame's protobuf encoding. A frame with no events still gets an
 * entry that holds only its number.
 */
using System.Collections.Generic;
using System.IO;
using MsgDef;

namespace BattleManager
{
    /// <summary>
    /// Gathers the SyncEvents pushed during one battle update into that frame's SyncFrameEvent, kept
    /// encoded in FightOutputList in frame order.
    /// </summary>
    public class SyncSystem : BaseSystem
    {
        private List<SyncEvent> _frameEvents = new List<SyncEvent>();
        private FightOutputList _fightOutputList = new FightOutputList();
        private int _frameCount;

        public FightOutputList FightOutputList { get { return _fightOutputList; } }

        public void PushBattleEvent(SyncEvent syncEvent)
        {
            _frameEvents.Add(syncEvent);
        }

        public override void Update(float deltaTime)
        {
            // The counter is raised before use, so the first frame is 1.
            _frameCount++;
            SyncFrameEvent frame = new SyncFrameEvent();
            frame.frameCount = _frameCount;
            frame.eventList.AddRange(_frameEvents);
            // After this clear, events pushed later belong to the next frame.
            _frameEvents.Clear();

            using (MemoryStream stream = new MemoryStream())
            {
                // Encoding fixes the bytes now, so later edits to these event objects do not reach
                // the stored output.
                ProtoBuf.Serializer.Serialize(stream, frame);
                SyncFrameEventData data = new SyncFrameEventData();
                data.data = stream.ToArray();
                _fightOutputList.eventList.Add(data);
            }
        }
    }
}
