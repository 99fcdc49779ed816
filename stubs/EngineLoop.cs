// Stand-in for the Unity engine's player loop and its Time, Screen, Application, Random and Debug classes (not the engine; a plain version that lets the game's code run).
using System;
using System.Collections.Generic;
using System.IO;
using MovementEffects;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames for a host: keeps every live GameObject and MonoBehaviour and sends them the engine's
    /// per-frame messages.
    /// </summary>
    public static class EngineLoop
    {
        private static readonly List<GameObject> _gameObjects = new List<GameObject>();
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static int _generation;

        /// <summary>
        /// Runs one frame: advances <see cref="Time"/> by <paramref name="deltaTime"/>, calls Start on
        /// behaviours that have not started, Update on every live active and enabled behaviour (in creation
        /// order), then the <see cref="Timing"/> calls now due, then OnGUI and OnDrawGizmos. Behaviours
        /// added during the frame start on the next one. Exceptions thrown by the game's code pass through
        /// to the caller.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            MonoBehaviour[] frame = _behaviours.ToArray();
            foreach (MonoBehaviour behaviour in frame)
            {
                if (!behaviour.Started && behaviour.isActiveAndEnabled)
                {
                    behaviour.RunStart();
                }
            }
            foreach (MonoBehaviour behaviour in frame)
            {
                if (behaviour.Started && behaviour.isActiveAndEnabled)
                {
                    behaviour.Send(MonoBehaviour.Message.Update);
                }
            }
            Timing.RunDue(Time.Now);
            GUI.Labels.Clear();
            Gizmos.Drawn.Clear();
            foreach (MonoBehaviour behaviour in frame)
            {
                if (behaviour.Started && behaviour.isActiveAndEnabled)
                {
                    behaviour.Send(MonoBehaviour.Message.OnGUI);
                    behaviour.Send(MonoBehaviour.Message.OnDrawGizmos);
                }
            }
        }

        /// <summary>
        /// Forgets every GameObject without sending any message, sets <see cref="Time"/> back to 0 and drops
        /// pending <see cref="Timing"/> calls and recorded GUI labels and gizmos. Objects made before the
        /// reset get no more frames.
        /// </summary>
        public static void Reset()
        {
            _gameObjects.Clear();
            _behaviours.Clear();
            _generation++;
            Time.Reset();
            Timing.Clear();
            GUI.Labels.Clear();
            Gizmos.Drawn.Clear();
        }

        internal static IEnumerable<GameObject> GameObjects => _gameObjects;

        internal static int Register(GameObject gameObject)
        {
            _gameObjects.Add(gameObject);
            return _generation;
        }

        internal static void Track(MonoBehaviour behaviour, int generation)
        {
            if (generation == _generation)
            {
                _behaviours.Add(behaviour);
            }
        }
    }

    /// <summary>Frame time, advanced only by <see cref="EngineLoop.Step"/>.</summary>
    public static class Time
    {
        private static double _time;
        private static double _realtime;
        private static float _deltaTime;

        /// <summary>Seconds the last frame took.</summary>
        public static float deltaTime => _deltaTime;

        /// <summary>Seconds since the start (or the last <see cref="EngineLoop.Reset"/>).</summary>
        public static float time => (float)_time;

        /// <summary>The same clock as <see cref="time"/>; there is no wall clock here.</summary>
        public static float realtimeSinceStartup => (float)_realtime;

        internal static double Now => _time;

        internal static void Advance(float deltaTime)
        {
            _deltaTime = deltaTime;
            _time += deltaTime;
            _realtime += deltaTime;
        }

        internal static void Reset()
        {
            _deltaTime = 0f;
            _time = 0d;
            _realtime = 0d;
        }
    }

    /// <summary>The screen size in pixels; a host may set it.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1920;

        public static int height { get; set; } = 1080;
    }

    public static class Application
    {
        /// <summary>The folder of the running program, which stands for the game's data folder; no "/" at its end.</summary>
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');

        /// <summary>The StreamingAssets folder beside the running program.</summary>
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        /// <summary>An int from <paramref name="min"/> up to but not including <paramref name="max"/>; <paramref name="min"/> when the range is empty.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : _random.Next(min, max);
        }
    }

    public static class Debug
    {
        /// <summary>Writes the message's text to standard output, "Null" for null.</summary>
        public static void Log(object message)
        {
            Console.Out.WriteLine(message == null ? "Null" : message.ToString());
        }
    }
}
