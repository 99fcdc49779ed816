// The Unity host's part (not the engine): builds a scene's GameObjects and components, then steps
// frames of 0.02 s through the engine stand-in, which prints the engine log.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Program keeps no state of its own. Each scene helper builds its objects, and where it returns a
/// callback, that callback holds those objects in closures and runs after every engine step.
/// </summary>
public static class Program
{
    /// <summary>
    /// args[0] picks the scene (default "Deserialize") and args[1] the frame count (default 1).
    /// Main returns 0 after stepping, or 2 for an unknown scene. A non-numeric second argument
    /// makes int.Parse throw.
    /// </summary>
    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "Deserialize";
        // For example, "Fog 20" steps 20 frames. A count of 0 or below skips the loop, so only the
        // scene setup and any step taken inside the switch happen.
        int frames = args.Length > 1 ? int.Parse(args[1]) : 1;
        // This stays null for scenes that only add components, and the loop's ?.Invoke then calls
        // nothing.
        Action<int> afterFrame = null;

        // GameStart is added for every scene name, including an unknown one, before the switch can
        // return 2.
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
                // The engine is stepped once before replay() builds anything, so GameStart has
                // already had a frame when the replay objects appear.
                EngineLoop.Step(0.02f);
                replay();
                break;
            case "Billboard":
                afterFrame = billboard();
                break;
            case "Fog":
                afterFrame = fog();
                break;
            case "Placement":
                afterFrame = placement();
                break;
            case "Cutoff":
                afterFrame = cutoff();
                break;
            case "SplitPng":
                afterFrame = splitPng();
                break;
            case "Audio":
                afterFrame = audio();
                break;
            case "TestCreate":
                new GameObject("TestCreate").AddComponent<TestCreate>();
                // After each frame this counts the TestScript objects and prints GUI.Labels. It is
                // the only check this scene makes.
                afterFrame = frame => Debug.Log("frame " + frame + ": " + UnityEngine.Object.FindObjectsOfType<TestScript>().Length + " units, label " + string.Join(" ", GUI.Labels));
                break;
            case "UnitInfo":
                // As in Replay, one step runs before unitInfo() creates its battle and viewer.
                EngineLoop.Step(0.02f);
                afterFrame = unitInfo();
                break;
            case "Steam":
                Debug.Log("SteamManager.Initialized: " + SteamManager.Initialized);
                break;
            default:
                // This goes to standard error, not the engine log, and no frame is stepped.
                Console.Error.WriteLine("unknown scene " + scene + "; scenes: Deserialize, Battle, Replay, Billboard, Fog, Placement, Cutoff, SplitPng, Audio, TestCreate, UnitInfo, Steam");
                return 2;
        }

        // Frames are numbered from 1, so callbacks see 1 to frames. Each callback runs after its
        // step and reports the state that step left.
        for (int i = 1; i <= frames; i++)
        {
            EngineLoop.Step(0.02f);
            afterFrame?.Invoke(i);
        }
        return 0;
    }

    /// <summary>
    /// The Replay scene: a BattleField, the ReplayData of a recorded 90 s battle with a footman
    /// tower a side, then BattleReplay joining at 75 s.
    /// </summary>
    private static void replay()
    {
        // The field is created before BattleReplay.Init, and its Frame and Actors are read right
        // after joining.
        BattleField field = new GameObject("BattleField").AddComponent<BattleField>();
        BattleManager.Battle battle = new BattleManager.Battle();
        battle.Init(null, 0, 0, 1, 1);
        // Both towers use data id 100111, one for battle.Players[0] at (6, 0, 3) and one for
        // battle.Players[1] at (34, 0, 7).
        battle.AddActor(BattleManager.ActorType.Structure, new BattleManager.Vector3(6, 0, 3), battle.Players[0], 100111, 0, BattleManager.CreateActorType.Normal);
        battle.AddActor(BattleManager.ActorType.Structure, new BattleManager.Vector3(34, 0, 7), battle.Players[1], 100111, 0, BattleManager.CreateActorType.Normal);
        // 90 / 0.02f is 4500, so the loop runs 4500 updates of 0.02 s, which is 90 s of battle.
        for (int i = 0; i < 90 / 0.02f; i++)
        {
            battle.Update(0.02f);
        }
        // The recorded FightOutputList becomes the ReplayData singleton's source.
        MonoBehaviorSingleton<ReplayData>.Instance.Init(battle.FightOutputList);

        BattleReplay.Instance.Init(75);
        Debug.Log("field at frame " + field.Frame + ":");
        foreach (var actor in field.Actors)
        {
            Debug.Log("  actor " + actor.Key + " at " + actor.Value);
        }
        // This reads the three frames after the join point and logs each one's frameCount and
        // event count.
        for (int i = 0; i < 3; i++)
        {
            MsgDef.SyncFrameEvent frame = BattleReplay.Instance.GetNextEvent();
            Debug.Log("next frame " + frame.frameCount + ": " + frame.eventList.Count + " events");
        }
    }

    /// <summary>A sign under a camera that looks down at it and turns 30 degrees about the vertical each frame.</summary>
    private static Action<int> billboard()
    {
        Transform eye = new GameObject("Main Camera").AddComponent<Camera>().transform;
        Transform sign = new GameObject("Sign").AddComponent<Billboard>().transform;
        Action<int> aim = frame =>
        {
            // The angle is frame·π/6, or 30° per frame. Frame 3 gives π/2, which puts the camera
            // at (10, 10, 0).
            double angle = frame * Math.PI / 6;
            // The camera circles the origin at radius 10 and height 10, and LookAt keeps it
            // pointed at the origin with world up.
            eye.position = new Vector3((float)Math.Sin(angle) * 10, 10, (float)Math.Cos(angle) * 10);
            eye.LookAt(Vector3.zero, Vector3.up);
        };
        // aim(0) places the camera at (0, 10, 10) before the first step.
        aim(0);
        return frame =>
        {
            // The log runs before re-aiming, so frame n shows the sign after a step taken with the
            // camera at angle n − 1.
            Debug.Log("frame " + frame + ": camera forward " + (eye.rotation * Vector3.forward) + ", sign forward " + (sign.rotation * Vector3.forward) + ", sign up " + (sign.rotation * Vector3.up));
            aim(frame);
        };
    }

    /// <summary>A revealer at the origin and a unit walking out along x, 3 a frame, and back.</summary>
    private static Action<int> fog()
    {
        FogOfWarManager manager = new GameObject("FogOfWar").AddComponent<FogOfWarManager>();
        // The Hero transform stays at the origin and is the only revealer.
        manager.Revealers.Add(new GameObject("Hero").transform);
        GameObject unit = new GameObject("Unit");
        // child() parents Body and Banner under the unit, so FogOfWarUpdate on the unit has two
        // child renderers.
        Renderer body = child(unit, "Body").AddComponent<Renderer>();
        GameObject banner = child(unit, "Banner");
        Renderer cloth = banner.AddComponent<Renderer>();
        // Banner is deactivated, but its renderer's enabled flag is still logged, which shows how
        // the fog treats inactive children.
        banner.SetActive(false);
        unit.AddComponent<FogOfWarUpdate>();
        return frame =>
        {
            Debug.Log("frame " + frame + ": unit at " + unit.transform.position + ", body " + (body.enabled ? "shown" : "hidden") + ", inactive banner " + (cloth.enabled ? "shown" : "hidden"));
            // x is 3·frame up to frame 9 (27), then 3·(20 − frame): frame 10 gives 30, frame 20
            // gives 0, and later frames go negative. The position is set after the log, so the
            // next step sees it.
            unit.transform.position = new Vector3(3 * (frame < 10 ? frame : 20 - frame), 0, 0);
        };
    }

    /// <summary>Two placement spots: the first is clicked, occupied, freed and made unusable; the second is occupied, disabled and clicked.</summary>
    private static Action<int> placement()
    {
        // Spots sit at (2, 0, 4) and (6, 0, 4). Each has Red/Quad and Green/Quad renderers and a
        // PlacementInput.
        GameObject first = spot("1", new Vector3(2, 0, 4));
        GameObject second = spot("2", new Vector3(6, 0, 4));
        // Every ClickPlacement event is logged with its index and position, so each click shows
        // whether PlacementInput raised one.
        MonoBehaviorSingleton<GameEventCenter>.Instance.AddListener(GameEventType.ClickPlacement, e =>
        {
            ClickPlacementEvent click = (ClickPlacementEvent)e;
            Debug.Log("ClickPlacement: index " + click.Index + " at " + click.Position);
        });
        PlacementInput input = first.GetComponent<PlacementInput>();
        (string name, Action act)[] steps =
        {
            ("click spot 1", () => Debug.Log("click reached " + PointerInput.Click(first) + " handler")),
            ("occupy spot 1", input.Occupied),
            ("free spot 1", input.CancelOccupied),
            ("spot 1 unusable", () => input.ChangeUsable(false)),
            ("occupy spot 2", second.GetComponent<PlacementInput>().Occupied),
            ("disable spot 2", () => second.SetActive(false)),
            ("click disabled spot 2", () => Debug.Log("click reached " + PointerInput.Click(second) + " handler")),
        };
        // Frame n runs steps[n − 1]. There are seven steps, so from frame 8 on only the colours
        // are logged.
        return frame =>
        {
            // Main's loop starts at 1, so frame − 1 is never negative.
            if (frame <= steps.Length)
            {
                Debug.Log("frame " + frame + ": " + steps[frame - 1].name);
                steps[frame - 1].act();
            }
            // The colours are read right after the step's action, before the next engine step.
            Debug.Log("  spot 1 " + colour(first) + ", spot 2 " + colour(second));
        };
    }

    /// <summary>A full-screen panel on an overlay canvas cutting out a button's rect at its start, then reset.</summary>
    private static Action<int> cutoff()
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        GameObject panel = child(canvas, "Mask");
        // The mask rect starts at (0, 0) and spans the whole screen.
        panel.AddComponent<RectTransform>().rect = new Rect(0, 0, Screen.width, Screen.height);
        // The material is fetched once, and every log line reads _Rect from this same object.
        Material material = panel.AddComponent<RawImage>().material;
        RectTransform button = child(canvas, "Button").AddComponent<RectTransform>();
        // With position (960, 540) and the local rect (−100, −50, 200, 100), the button spans x
        // 860 to 1060 and y 490 to 590.
        button.position = new Vector3(960, 540, 0);
        button.rect = new Rect(-100, -50, 200, 100);
        UICutoff cutoff = panel.AddComponent<UICutoff>();
        cutoff.targetRectTransform = button;
        return frame =>
        {
            Debug.Log("frame " + frame + ": _Rect " + material.GetVector("_Rect"));
            // Reset runs only after the first step and is logged at once. Later frames show
            // whether _Rect keeps the reset value.
            if (frame == 1)
            {
                cutoff.Reset();
                Debug.Log("Reset: _Rect " + material.GetVector("_Rect"));
            }
        };
    }

    /// <summary>SplitPng over the sprites in Resources/Sprites, writing into the data folder's tmp folder.</summary>
    private static Action<int> splitPng()
    {
        // CreateDirectory does nothing when the folder already exists. PNGs left by earlier runs
        // stay and are listed as well.
        string folder = Application.dataPath + "/tmp/";
        Directory.CreateDirectory(folder);
        // "Sprites" is the folder under Resources whose sprites are split.
        new GameObject("SplitPng").AddComponent<SplitPng>().path = "Sprites";
        return frame =>
        {
            string[] files = Directory.GetFiles(folder, "*.png");
            // An ordinal sort gives the same order on every run, whatever the culture or the file
            // system's listing order.
            Array.Sort(files, StringComparer.Ordinal);
            // frame == 1 sits in the loop condition, so files are logged only after the first
            // step, though the folder is read on every frame.
            for (int i = 0; frame == 1 && i < files.Length; i++)
            {
                Debug.Log("wrote " + files[i] + " (" + new FileInfo(files[i]).Length + " bytes)");
            }
        };
    }

    /// <summary>A 0.1 s clip played at (1, 2, 3).</summary>
    private static Action<int> audio()
    {
        GameObject speaker = new GameObject("Speaker");
        speaker.AddComponent<AudioSource>();
        AudioSourceController controller = speaker.AddComponent<AudioSourceController>();
        // The clip "hit" lasts 0.1 s, which is five 0.02 s frames, and plays at volume 1. Logging
        // Time.time and Deposed each frame shows the controller during and after the clip.
        controller.PlayClip(new AudioClip("hit", 0.1f), new Vector3(1, 2, 3), 1f);
        return frame => Debug.Log("frame " + frame + " (" + Time.time.ToString("0.00") + " s): speaker at " + speaker.transform.position + ", Deposed " + controller.Deposed);
    }

    /// <summary>A footman walking down battle line 0, viewed by TestUnitInfo, which its object follows.</summary>
    private static Action<int> unitInfo()
    {
        BattleManager.Battle battle = new BattleManager.Battle();
        battle.Init(null, 0, 0, 1, 1);
        // The footman is a Creature with data id 100111 at (6, 0, 3), owned by player 0.
        BattleManager.Actor footman = battle.AddActor(BattleManager.ActorType.Creature, new BattleManager.Vector3(6, 0, 3), battle.Players[0], 100111, 0, BattleManager.CreateActorType.Normal);
        TestUnitInfo info = new GameObject("Footman").AddComponent<TestUnitInfo>();
        info.drawwaypoints = true;
        // The viewer is bound to the footman by ActorID, after drawwaypoints is turned on.
        info.Init(footman.ActorID);
        // Battle positions use BattleManager.Vector3, so follow copies X, Y and Z into a Unity
        // Vector3.
        Action follow = () => info.transform.position = new Vector3(footman.Transform.Position.X, footman.Transform.Position.Y, footman.Transform.Position.Z);
        follow();
        return frame =>
        {
            Debug.Log("frame " + frame + ": hp " + info.CurHp + "/" + info.MaxHp + ", mp " + info.CurMp + "/" + info.MaxMp + ", atk " + info.MinAtk + "-" + info.MaxAtk + " +" + info.DeltaAtk + ", def " + info.DefRaw + " +" + info.DefDelta + ", speed " + info.AtkSpeed + "/" + info.MoveSpeed + ", buffs " + info.BuffList.Count);
            // Gizmos.Drawn holds what was drawn during the last engine step.
            foreach (string drawn in Gizmos.Drawn)
            {
                Debug.Log("  " + drawn);
            }
            // The battle advances 0.02 s after logging, then follow() moves the object, so the
            // next step sees the new position.
            battle.Update(0.02f);
            follow();
        };
    }

    /// <summary>
    /// Nested calls build paths such as "Red/Quad", which colour() later finds through
    /// Transform.Find.
    /// </summary>
    private static GameObject child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    private static GameObject spot(string name, Vector3 position)
    {
        GameObject spot = new GameObject(name);
        spot.transform.position = position;
        // These two quads, each under a colour child, are the renderers that colour() compares.
        child(child(spot, "Red"), "Quad").AddComponent<Renderer>();
        child(child(spot, "Green"), "Quad").AddComponent<Renderer>();
        spot.AddComponent<PlacementInput>();
        return spot;
    }

    /// <summary>
    /// This returns "red" or "green" when exactly one quad is enabled. When both flags match, it
    /// prints both, for example "red False green False".
    /// </summary>
    private static string colour(GameObject spot)
    {
        bool red = spot.transform.Find("Red/Quad").GetComponent<Renderer>().enabled;
        bool green = spot.transform.Find("Green/Quad").GetComponent<Renderer>().enabled;
        return red == green ? "red " + red + " green " + green : red ? "red" : "green";
    }
}
