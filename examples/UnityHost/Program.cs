// The Unity host's part (not the engine): builds a scene's GameObjects and components, then steps
// frames of 0.02 s through the engine stand-in, which prints the engine log.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "Deserialize";
        int frames = args.Length > 1 ? int.Parse(args[1]) : 1;

        new GameObject("GameStart").AddComponent<GameStart>();
        switch (scene)
        {
            case "Deserialize":
                new GameObject("TestDeserialize").AddComponent<TestDeserialize>();
                break;
            case "Battle":
                new GameObject("BattleManager").AddComponent<BattleManagerTest>();
                break;
            case "Replay":
                EngineLoop.Step(0.02f);
                replay();
                break;
            default:
                Console.Error.WriteLine("unknown scene " + scene + "; scenes: Deserialize, Battle, Replay");
                return 2;
        }

        for (int i = 0; i < frames; i++)
        {
            EngineLoop.Step(0.02f);
        }
        return 0;
    }

    /// <summary>
    /// The Replay scene: a BattleField, the ReplayData of a recorded 90 s battle with a footman
    /// tower a side, then BattleReplay joining at 75 s.
    /// </summary>
    private static void replay()
    {
        BattleField field = new GameObject("BattleField").AddComponent<BattleField>();
        BattleManager.Battle battle = new BattleManager.Battle();
        battle.Init(null, 0, 0, 1, 1);
        battle.AddActor(BattleManager.ActorType.Structure, new BattleManager.Vector3(6, 0, 3), battle.Players[0], 100111, 0, BattleManager.CreateActorType.Normal);
        battle.AddActor(BattleManager.ActorType.Structure, new BattleManager.Vector3(34, 0, 7), battle.Players[1], 100111, 0, BattleManager.CreateActorType.Normal);
        for (int i = 0; i < 90 / 0.02f; i++)
        {
            battle.Update(0.02f);
        }
        MonoBehaviorSingleton<ReplayData>.Instance.Init(battle.FightOutputList);

        BattleReplay.Instance.Init(75);
        Debug.Log("field at frame " + field.Frame + ":");
        foreach (var actor in field.Actors)
        {
            Debug.Log("  actor " + actor.Key + " at " + actor.Value);
        }
        for (int i = 0; i < 3; i++)
        {
            MsgDef.SyncFrameEvent frame = BattleReplay.Instance.GetNextEvent();
            Debug.Log("next frame " + frame.frameCount + ": " + frame.eventList.Count + " events");
        }
    }
}
