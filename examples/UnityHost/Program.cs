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
            default:
                Console.Error.WriteLine("unknown scene " + scene + "; scenes: Deserialize, Battle");
                return 2;
        }

        for (int i = 0; i < frames; i++)
        {
            EngineLoop.Step(0.02f);
        }
        return 0;
    }
}
