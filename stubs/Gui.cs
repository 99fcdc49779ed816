// Stand-in for the Unity engine's immediate-mode GUI and Gizmos (not the engine; a plain version that lets the game's code run; nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight,
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }

        public int fontSize { get; set; }

        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>The texts labelled during the last frame's OnGUI pass, in order, for a host to show.</summary>
        public static List<string> Labels { get; } = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Labels.Add(text);
        }
    }

    /// <summary>Editor debug drawing; nothing is drawn, each call of the last frame's pass is kept for a host to show.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        /// <summary>The calls of the last frame, in order, e.g. "DrawLine (1, 0, 2) (3, 0, 4) RGBA(1, 0, 0, 1)".</summary>
        public static List<string> Drawn { get; } = new List<string>();

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Drawn.Add("DrawLine " + from + " " + to + " " + color);
        }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
            Drawn.Add("DrawWireCube " + center + " " + size + " " + color);
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Drawn.Add("DrawWireSphere " + center + " " + radius + " " + color);
        }
    }
}
