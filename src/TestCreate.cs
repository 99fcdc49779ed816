/*
 * Spawns 100 randomly chosen unit prefabs from Resources at start, each given a TestScript, then
 * measures frame rate in Update and draws it in OnGUI each GUI pass.
 */
using UnityEngine;

public class TestCreate : MonoBehaviour
{
    private float f_LastInterval;
    private int i_Frames;
    private float f_Fps;
    private float f_UpdateInterval = 0.5f;

    void Start()
    {
        for (int i = 0; i < 100; i++)
        {
            // The integer Random.Range excludes its upper bound, so the names run "unit1" to
            // "unit4".
            Object prefab = Resources.Load("unit" + Random.Range(1, 5));
            GameObject go = Instantiate<GameObject>(prefab as GameObject);
            go.AddComponent<TestScript>();
        }
    }

    void Update()
    {
        i_Frames++;
        if (Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval)
        {
            // The rate is frames over real elapsed time, for example 31 frames in 0.52 seconds
            // gives about 59.6.
            f_Fps = i_Frames / (Time.realtimeSinceStartup - f_LastInterval);
            i_Frames = 0;
            f_LastInterval = Time.realtimeSinceStartup;
        }
    }

    void OnGUI()
    {
        GUIStyle style = new GUIStyle();
        int width = Screen.width;
        int height = Screen.height;
        Rect rect = new Rect(0f, 0f, width, height * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        // Integer math on the screen height, so 1080 gives a 54-point font and a 21-pixel label
        // rect.
        style.fontSize = height * 2 / 40;
        style.normal.textColor = new Color(1f, 0f, 0.5f, 1f);
        GUI.Label(rect, f_Fps.ToString("f2"), style);
    }
}
