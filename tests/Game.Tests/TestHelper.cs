/*
 * Builds and steps battles for the tests. LoadConfig reads the config bundle from a
 * StreamingAssets folder beside the test binaries, and NewBattle calls it again for every battle.
 * Creatures are placed for either player, and frames advance in fixed 0.02-second steps. The other
 * helpers reach into an actor's components by ComponentType. LastFrameEvents deserializes the
 * protobuf payload that the battle last appended to FightOutputList. Tests in the assembly run one
 * at a time, and each NewBattle rewrites the static SDKProxy and GameConfig state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BattleManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the shipped config bundle and starts a battle as BattleManagerTest does.
/// </summary>
public static partial class TestHelper
{
    /// <summary>
    /// Every frame loop uses this step, and seconds become frame counts by dividing by it: 0.3 s
    /// gives 15 frames and 1.1 s gives 55.
    /// </summary>
    public const float Frame = 0.02f;

    public static void LoadConfig()
    {
        SDKProxy.channel = "";
        GameConfig.Init(AppContext.BaseDirectory + "StreamingAssets/");
    }

    public static Battle NewBattle(int seed = 0)
    {
        LoadConfig();
        Battle battle = new Battle();
        battle.Init(null, 0, seed, 1, 1);
        return battle;
    }

    public static Player Left(Battle battle)
    {
        return battle.Players[0];
    }

    public static Player Right(Battle battle)
    {
        return battle.Players[1];
    }

    public static Actor AddCreature(Battle battle, Player player, int dataID, float x, float z = 5)
    {
        // Height is always 0, and the default z of 5 keeps every creature of a test on one row.
        // The actor joins its player's own battle line.
        return battle.AddActor(ActorType.Creature, new Vector3(x, 0, z), player, dataID, player.PlayerBattleLine, CreateActorType.Normal);
    }

    public static void Run(Battle battle, float seconds)
    {
        // Rounds rather than truncates, so a quotient that lands just under a whole number still
        // runs that last frame.
        int frames = (int)Math.Round(seconds / Frame);
        for (int i = 0; i < frames; i++)
        {
            battle.Update(Frame);
        }
    }

    public static AttriComponent Attri(Actor actor)
    {
        return actor.GetComponent<AttriComponent>(ComponentType.AttriComponent);
    }

    public static SkillBase Skill(Actor actor, int skillID)
    {
        return actor.GetComponent<SkillComponent>(ComponentType.SkillComponent).UnitAllSkills[skillID];
    }

    /// <summary>
    /// Casts as SkillComponent does: the condition (which gathers the targets), then Excute.
    /// </summary>
    public static bool Cast(SkillBase skill, params object[] args)
    {
        if (!skill.CheckCondition(args))
        {
            return false;
        }
        skill.Excute(args);
        return true;
    }

    public static BuffComponent Buffs(Actor actor)
    {
        return actor.GetComponent<BuffComponent>(ComponentType.BuffComponent);
    }

    /// <summary>
    /// The events of the battle's last frame, as its SyncSystem recorded them.
    /// </summary>
    public static List<MsgDef.SyncEvent> LastFrameEvents(Battle battle)
    {
        List<MsgDef.SyncFrameEventData> frames = battle.FightOutputList.eventList;
        // Only the newest entry is read, so call this right after the Update you want to inspect.
        // Before any frame is recorded the index is -1 and the list lookup throws.
        byte[] data = frames[frames.Count - 1].data;
        return ProtoBuf.Serializer.Deserialize<MsgDef.SyncFrameEvent>(new MemoryStream(data)).eventList;
    }
}
