/*
 * Tests the protobuf message layer and the battle output built from it. Round-trips use
 * reflection: fill and value give every ProtoContract type in the SyncEvent assembly non-default
 * values, then write serialises it. The bytes are read back and compared both as JSON and as
 * re-serialised bytes. The other tests check the wire form of zero values, DecodeMsg on battle
 * frames, MsgHandler's one-handler-per-id routing, the frame order of FightOutputList, and
 * BattleReplay's fast-forward through ReplayData.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using BattleManager;
using MsgDef;
using NetworkLib;
using Newtonsoft.Json;
using ProtoBuf;
using UnityEngine;
using Xunit;

public class MessageTests
{
    [Fact]
    public void EveryMessageRoundTripsItsFields()
    {
        // Types are found by attribute, so a new message class is covered without being listed.
        // The two Contains checks confirm that both a nested and a top-level type are found.
        Type[] messages = typeof(SyncEvent).Assembly.GetTypes().Where(t => t.GetCustomAttribute<ProtoContractAttribute>() != null).ToArray();
        Assert.Contains(typeof(CL2MSMsg.PushNetworkConfig), messages);
        Assert.Contains(typeof(SyncActorState), messages);

        foreach (Type type in messages)
        {
            object message = fill(type);
            byte[] bytes = write(message);
            object back = Serializer.NonGeneric.Deserialize(type, new MemoryStream(bytes));
            // The JSON check compares field values; the byte check shows the wire form is
            // unchanged by the round trip.
            Assert.Equal(JsonConvert.SerializeObject(message), JsonConvert.SerializeObject(back));
            Assert.Equal(bytes, write(back));
        }
    }

    [Fact]
    public void RequiredFieldsAreWrittenAtZeroAndOptionalZerosAreLeftOff()
    {
        // Zero SkillData still writes two fields. 0x08 0 is field 1 as varint 0, and 0x15 with
        // four zero bytes is field 2 as fixed32 0.
        Assert.Equal(new byte[] { 0x08, 0, 0x15, 0, 0, 0, 0 }, write(new SkillData()));
        Assert.Equal(new byte[] { 0x08, 0 }, write(new SyncFrameEvent()));
        Assert.Empty(write(new BattleStateReq()));
        Assert.Empty(write(new UpdatafsuConfigs()));
        // Setting optional fields to zero explicitly gives the same bytes as leaving them unset.
        Assert.Equal(write(new SyncEvent { eventType = 3 }), write(new SyncEvent { eventType = 3, id = 0, fArg2 = 0 }));
    }

    [Fact]
    public void DecodeMsgReadsABattleFrame()
    {
        Battle battle = TestHelper.NewBattle();
        // One update produces the first frame in FightOutputList.
        battle.Update(TestHelper.Frame);

        SyncFrameEvent frame = MsgFormat.DecodeMsg(MsgFormat.eMsgID.SyncFrameEvent, battle.FightOutputList.eventList[0].data) as SyncFrameEvent;

        Assert.Equal(1, frame.frameCount);
        // Frame 1 announces the left god-of-war actor with its data id in iArg1.
        Assert.Contains(frame.eventList, e => e.eventType == eBattleEvent.EVT_ACTOR_APPEAR && e.id == battle.LeftGOW.ActorID && e.iArg1 == Battle.GodOfWarDataID);
    }

    [Fact]
    public void HandlerRoutesAnIdToItsOneHandler()
    {
        MsgHandler handler = new MsgHandler();
        object received = null;
        handler.RegistEventFun(MsgFormat.eMsgID.SyncFrameEvent, msg => received = msg);
        // A second registration for the same id throws.
        Assert.Throws<ArgumentException>(() => handler.RegistEventFun(MsgFormat.eMsgID.SyncFrameEvent, msg => { }));

        handler.DispatchEvent(MsgFormat.eMsgID.SyncFrameEvent, "frame");
        Assert.Equal("frame", received);

        // After UnRegistAllFun a dispatch reaches no handler: received keeps "frame" and "unknown
        // msgID :" plus the id's name is logged.
        handler.UnRegistAllFun();
        StringWriter log = new StringWriter();
        TextWriter original = Console.Out;
        Console.SetOut(log);
        handler.DispatchEvent(MsgFormat.eMsgID.SyncFrameEvent, "again");
        Console.SetOut(original);
        Assert.Equal("frame", received);
        Assert.Contains("unknown msgID :SyncFrameEvent", log.ToString());
    }

    [Fact]
    public void FramesHoldWhatWasPushedInFrameOrder()
    {
        Battle battle = TestHelper.NewBattle();
        Actor unit = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        battle.Update(TestHelper.Frame);
        // A skill-cooldown sync event is pushed and a death raised between updates; both land in
        // frame 2 in that order.
        battle.SyncSystem.PushBattleEvent(new SyncEvent { eventType = (int)SyncType.editor_skillCD, id = unit.ActorID, iArg1 = 5 });
        unit.OnActorDeadEvent(null);
        battle.Update(TestHelper.Frame);
        battle.Update(TestHelper.Frame);

        SyncFrameEvent[] frames = battle.FightOutputList.eventList.Select(d => (SyncFrameEvent)MsgFormat.DecodeMsg(MsgFormat.eMsgID.SyncFrameEvent, d.data)).ToArray();
        Assert.Equal(new[] { 1, 2, 3 }, frames.Select(f => f.frameCount));
        Assert.Contains(frames[0].eventList, e => e.eventType == eBattleEvent.EVT_ACTOR_APPEAR && e.id == unit.ActorID);
        Assert.Equal(new[] { (int)SyncType.editor_skillCD, eBattleEvent.EVT_ACTOR_DEAD }, frames[1].eventList.Select(e => e.eventType));
        // An update with nothing to report still produces an empty frame.
        Assert.Empty(frames[2].eventList);
    }

    [Fact]
    public void ReplayFastForwardsPastTheDelayThenHandsOutFramesInOrder()
    {
        EngineLoop.Reset();
        BattleField field = new GameObject("BattleField").AddComponent<BattleField>();
        Battle battle = TestHelper.NewBattle();
        Actor walker = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 3);
        // 90 s of battle with a walker starting at x 3.
        TestHelper.Run(battle, 90);
        MonoBehaviorSingleton<ReplayData>.Instance.Init(battle.FightOutputList);
        BattleReplay replay = new GameObject("BattleReplay").AddComponent<BattleReplay>();

        // Before Init, GetNextEvent returns null.
        Assert.Null(replay.GetNextEvent());
        // Init(75) fast-forwards the field to frame 750 or 751. The walker's x must match 3 + 2 *
        // 15 = 33 to zero decimals, and the left god-of-war is present.
        replay.Init(75);

        Assert.InRange(field.Frame, 750, 751);
        Assert.Equal(3 + 2 * 15, field.Actors[walker.ActorID].x, 0);
        Assert.True(field.Actors.ContainsKey(battle.LeftGOW.ActorID));
        // After the fast-forward, frames are handed out one at a time starting from the next
        // frame.
        Assert.Equal(field.Frame + 1, replay.GetNextEvent().frameCount);
        Assert.Equal(field.Frame + 2, replay.GetNextEvent().frameCount);
        // Draining every frame empties the ReplayData queue.
        while (replay.GetNextEvent() != null)
        {
        }
        Assert.Empty(MonoBehaviorSingleton<ReplayData>.Instance.EventQueue);

        MonoBehaviorSingleton<ReplayData>.Instance.Init(battle.FightOutputList);
        // After reloading, Init(60) skips nothing: the first frame handed out is frame 1.
        replay.Init(60);
        Assert.Equal(1, replay.GetNextEvent().frameCount);
        EngineLoop.Reset();
    }

    private static byte[] write(object message)
    {
        MemoryStream stream = new MemoryStream();
        Serializer.NonGeneric.Serialize(stream, message);
        return stream.ToArray();
    }

    /// <summary>
    /// Every ProtoMember set to a value other than its default, lists given one entry.
    /// </summary>
    private static object fill(Type type)
    {
        // Activator needs a public parameterless constructor on each message type.
        object message = Activator.CreateInstance(type);
        foreach (PropertyInfo property in type.GetProperties().Where(p => p.GetCustomAttribute<ProtoMemberAttribute>() != null))
        {
            // Members without a setter are taken to be ready-made lists, and one element is added
            // to each.
            if (property.CanWrite)
            {
                property.SetValue(message, value(property.PropertyType));
            }
            else
            {
                IList list = (IList)property.GetValue(message);
                list.Add(value(property.PropertyType.GetGenericArguments()[0]));
            }
        }
        return message;
    }

    private static object value(Type type)
    {
        // Each value differs from its type's default, so protobuf writes every field and a lost
        // field shows up as a mismatch.
        if (type == typeof(int)) return 7;
        if (type == typeof(long)) return 7L;
        if (type == typeof(float)) return 1.5f;
        if (type == typeof(string)) return "x";
        if (type == typeof(byte[])) return new byte[] { 1, 2 };
        // Any other type is treated as a nested message and filled in turn.
        return fill(type);
    }
}
