/*
 * Drives the client's MonoBehaviours by stepping EngineLoop and checks what each one visibly does.
 * The checks cover placement markers, fog hiding renderers by distance from a revealer, an audio
 * controller finishing a clip, a UI cutoff writing its target rect into a material, a sprite sheet
 * split into PNG files, unit info copied from a battle actor, a billboard, a spawner and the
 * SteamManager holder. EngineLoop.Reset runs in both the constructor and Dispose, so every test
 * starts from an empty scene and leaves none behind. Singletons such as the GameEventCenter
 * listener therefore do not carry over between tests.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The client's MonoBehaviours in a scene of the engine stand-in.
/// </summary>
public class ClientTests : IDisposable
{
    public ClientTests()
    {
        EngineLoop.Reset();
    }

    /// <summary>
    /// Resetting on teardown as well as on setup keeps this class's scene objects and singletons
    /// out of any later test that steps the loop.
    /// </summary>
    public void Dispose()
    {
        EngineLoop.Reset();
    }

    [Fact]
    public void PlacementShowsItsStateAndFiresItsClick()
    {
        // The object's name is the placement number: the test expects index 2 for the name "3",
        // one less than the number.
        GameObject spot = new GameObject("3");
        // Red marks an occupied or unusable spot and Green a free one, as the assertions below
        // show.
        Renderer red = quad(spot, "Red");
        Renderer green = quad(spot, "Green");
        // The x of 4 comes back later as the click event's position.
        spot.transform.position = new Vector3(4, 0, 2);
        PlacementInput placement = spot.AddComponent<PlacementInput>();
        ClickPlacementEvent clicked = null;
        // The cast means the listener must receive a ClickPlacementEvent for this event type.
        MonoBehaviorSingleton<GameEventCenter>.Instance.AddListener(GameEventType.ClickPlacement, e => clicked = (ClickPlacementEvent)e);

        Assert.Equal(2, placement.index);
        // A fresh placement starts free: green shown, red hidden.
        Assert.True(green.enabled && !red.enabled);
        placement.Occupied();
        Assert.True(red.enabled && !green.enabled);
        // Click must return 1 for this spot. The event it raises carries index 2 and x 4 even
        // while the spot is occupied.
        Assert.Equal(1, PointerInput.Click(spot));
        Assert.Equal(2, clicked.Index);
        Assert.Equal(4, clicked.Position.x);
        // Occupation is cancelled but the spot is made unusable, and red still shows, so unusable
        // wins over free.
        placement.CancelOccupied();
        placement.ChangeUsable(false);
        Assert.True(red.enabled && !green.enabled);
    }

    [Fact]
    public void DisabledPlacementShowsFreeAndIgnoresOccupation()
    {
        GameObject spot = new GameObject("1");
        Renderer red = quad(spot, "Red");
        Renderer green = quad(spot, "Green");
        PlacementInput placement = spot.AddComponent<PlacementInput>();
        placement.Occupied();

        // While the object is inactive the markers read free (green), even though the spot was
        // occupied just before.
        spot.SetActive(false);
        Assert.True(green.enabled && !red.enabled);
        // A cancel made while inactive is not applied: after reactivation and ChangeUsable(true)
        // the spot still shows red from the earlier occupation.
        placement.CancelOccupied();
        spot.SetActive(true);
        placement.ChangeUsable(true);
        Assert.True(red.enabled && !green.enabled);

        // This is the mirror case. The spot is cancelled while active and then occupied while
        // inactive, so that occupation is dropped and green shows after reactivation.
        placement.CancelOccupied();
        spot.SetActive(false);
        placement.Occupied();
        spot.SetActive(true);
        placement.ChangeUsable(true);
        Assert.True(green.enabled && !red.enabled);
    }

    [Fact]
    public void FogHidesRenderersOutOfSightAndShowsThemAgain()
    {
        FogOfWarManager fog = new GameObject("Fog").AddComponent<FogOfWarManager>();
        // The revealer stays at the origin, where a new GameObject is placed.
        fog.Revealers.Add(new GameObject("Eye").transform);
        GameObject unit = new GameObject("Unit");
        Renderer body = quad(unit, "Body");
        Renderer banner = quad(unit, "Banner");
        // The banner is inactive, yet the visible case below expects it enabled too.
        banner.gameObject.SetActive(false);
        // 20 units from the revealer, so both renderers are hidden after one step.
        unit.transform.position = new Vector3(20, 0, 0);
        unit.AddComponent<FogOfWarUpdate>();

        EngineLoop.Step(0.02f);
        Assert.False(body.enabled || banner.enabled);
        // (6,0,6) is about 8.49 from the origin and counts as seen. (6,0,9), about 10.82 away,
        // does not, so the sight distance lies between these two values.
        unit.transform.position = new Vector3(6, 0, 6);
        EngineLoop.Step(0.02f);
        Assert.True(body.enabled && banner.enabled);
        unit.transform.position = new Vector3(6, 0, 9);
        EngineLoop.Step(0.02f);
        Assert.False(body.enabled);

        // With no manager instance the update does not reveal anything: even at the revealer's own
        // spot the body stays hidden.
        FogOfWarManager.Instance = null;
        unit.transform.position = new Vector3(0, 0, 0);
        EngineLoop.Step(0.02f);
        Assert.False(body.enabled);
    }

    [Fact]
    public void AudioControllerIsDeposedOnceItsClipHasPlayed()
    {
        GameObject speaker = new GameObject("Speaker");
        AudioSource source = speaker.AddComponent<AudioSource>();
        AudioSourceController controller = speaker.AddComponent<AudioSourceController>();

        // A 0.05 s clip is played at (1,2,3) with spatial blend 0.5.
        controller.PlayClip(new AudioClip("hit", 0.05f), new Vector3(1, 2, 3), 0.5f);
        Assert.True(source.isPlaying);
        Assert.Equal(0.5f, source.spatialBlend);
        // At 0.02 s the clip is still running.
        EngineLoop.Step(0.02f);
        Assert.False(controller.Deposed);
        EngineLoop.Step(0.02f);
        EngineLoop.Step(0.02f);

        // By 0.06 s, three steps, the 0.05 s clip has ended and the controller reports Deposed.
        Assert.True(controller.Deposed);
        // PlayClip moved the speaker itself to the given position.
        Assert.Equal(3, speaker.transform.position.z);
    }

    [Theory]
    [InlineData(RenderMode.ScreenSpaceOverlay)]
    [InlineData(RenderMode.ScreenSpaceCamera)]
    public void CutoffPutsTheTargetRectBottomUpInTheMaterial(RenderMode mode)
    {
        // Both render modes must give the same result. The camera at (300,200,50) looks straight
        // down -z at the canvas plane.
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>().renderMode = mode;
        GameObject eye = new GameObject("Camera");
        eye.transform.position = new Vector3(300, 200, 50);
        eye.transform.LookAt(new Vector3(300, 200, 0), Vector3.up);
        canvas.GetComponent<Canvas>().worldCamera = eye.AddComponent<Camera>();
        GameObject panel = new GameObject("Panel");
        panel.transform.SetParent(canvas.transform);
        // The panel is 100 by 100 at the origin. Target (25,10,50,20) therefore normalises to min
        // 0.25, 0.1 and max (25+50)/100 = 0.75, (10+20)/100 = 0.3.
        panel.AddComponent<RectTransform>().rect = new Rect(0, 0, 100, 100);
        panel.AddComponent<RawImage>();
        RectTransform target = new GameObject("Target").AddComponent<RectTransform>();
        target.rect = new Rect(25, 10, 50, 20);
        UICutoff cutoff = panel.AddComponent<UICutoff>();
        cutoff.targetRectTransform = target;

        EngineLoop.Step(0.02f);
        Vector4 rect = panel.GetComponent<RawImage>().material.GetVector("_Rect");
        Assert.Equal(new[] { 0.25f, 0.1f, 0.75f, 0.3f }, new[] { rect.x, rect.y, rect.z, rect.w }, (a, b) => Math.Abs(a - b) < 1e-4);

        // After Reset the material's rect has z 0.
        cutoff.Reset();
        Assert.Equal(0, panel.GetComponent<RawImage>().material.GetVector("_Rect").z);
    }

    [Fact]
    public void SplitPngWritesEachSpriteAsAPng()
    {
        // The output folder is created before the step and deleted with its contents afterwards,
        // so reruns start empty.
        string folder = Application.dataPath + "/tmp/";
        Directory.CreateDirectory(folder);
        // path names the sprite source, and one step writes three sprite*.png files.
        new GameObject("Split").AddComponent<SplitPng>().path = "Sprites";

        EngineLoop.Step(0.02f);

        byte[] png = File.ReadAllBytes(folder + "sprite2.png");
        Assert.Equal(3, Directory.GetFiles(folder, "sprite*.png").Length);
        // In the PNG format, bytes 16 to 23 are the IHDR width and height as big-endian ints, so
        // sprite2 is 16 pixels wide and 8 high.
        Assert.Equal(new byte[] { 0, 0, 0, 16, 0, 0, 0, 8 }, png[16..24]);
        Directory.Delete(folder, true);
    }

    [Fact]
    public void UnitInfoCopiesTheActorsStatsAndDrawsItsGizmos()
    {
        TestHelper.LoadConfig();
        BattleManager.Battle battle = TestHelper.NewBattle();
        BattleManager.Actor footman = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 6);
        // curHp is overridden to 120 so that the copied CurHp can be told apart from MaxHp.
        TestHelper.Attri(footman).Set(BattleManager.AttriType.curHp, 120);
        TestUnitInfo info = new GameObject("Footman").AddComponent<TestUnitInfo>();
        // Init takes only the actor id; the values are read on the next step.
        info.Init(footman.ActorID);
        info.drawwaypoints = true;

        EngineLoop.Step(0.02f);

        // Expected values: MaxHp 300 from row 100111, CurHp 120 from the override, MoveSpeed 2 and
        // DefRaw 10.
        Assert.Equal(new float[] { 300, 120, 2, 10 }, new[] { info.MaxHp, info.CurHp, info.MoveSpeed, info.DefRaw });
        // Only the first word of each recorded call is compared, which fixes the order of the four
        // gizmo calls.
        Assert.Equal(new[] { "DrawWireCube", "DrawLine", "DrawWireSphere", "DrawLine" }, Gizmos.Drawn.ConvertAll(d => d.Split(' ')[0]));
        // The last line starts at the actor's x of 6 and runs one unit along x, in red.
        Assert.Equal("DrawLine (6.0, 0.0, 5.0) (7.0, 0.0, 5.0) RGBA(1, 0, 0, 1)", Gizmos.Drawn[3]);
    }

    [Fact]
    public void BillboardTurnsWithTheCamera()
    {
        GameObject eye = new GameObject("Camera");
        eye.AddComponent<Camera>();
        // A slanted up vector rolls the camera, so matching both forward and up checks the whole
        // rotation, not just the facing.
        eye.transform.LookAt(new Vector3(3, -4, 5), new Vector3(1, 1, 0));
        GameObject sign = new GameObject("Sign");
        sign.AddComponent<Billboard>();

        EngineLoop.Step(0.02f);

        foreach (Vector3 axis in new[] { Vector3.forward, Vector3.up })
        {
            Assert.True((sign.transform.rotation * axis - eye.transform.rotation * axis).magnitude < 1e-4);
        }
    }

    [Fact]
    public void TestCreateSpawnsBlankPrefabsAndShowsTheFrameRate()
    {
        new GameObject("Spawner").AddComponent<TestCreate>();

        // 30 steps of 0.02 s, 0.6 s in all.
        for (int i = 0; i < 30; i++)
        {
            EngineLoop.Step(0.02f);
        }

        Assert.IsType<GameObject>(Resources.Load("unit4"));
        // The single label shows the frame rate 50.00, which is 1 / 0.02 s per step.
        Assert.Equal(new[] { "50.00" }, GUI.Labels);
        Assert.Equal(100, UnityEngine.Object.FindObjectsOfType<TestScript>().Length);
    }

    [Fact]
    public void SteamManagerAnswersFromOneHolder()
    {
        // Reading Initialized twice must not add a second holder: exactly one SteamManager exists
        // afterwards.
        Assert.False(SteamManager.Initialized);
        Assert.False(SteamManager.Initialized);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<SteamManager>());
    }

    /// <summary>
    /// Builds parent/name/Quad and returns the Renderer on the Quad grandchild, two levels below
    /// parent.
    /// </summary>
    private static Renderer quad(GameObject parent, string name)
    {
        GameObject holder = new GameObject(name);
        holder.transform.SetParent(parent.transform);
        GameObject quad = new GameObject("Quad");
        quad.transform.SetParent(holder.transform);
        return quad.AddComponent<Renderer>();
    }
}
