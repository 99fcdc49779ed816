// Stand-in for the MovementEffects (More Effective Coroutines) Timing class (not the library; a plain version that lets the game's code run).
using System;
using System.Collections.Generic;
using System.Linq;

namespace MovementEffects
{
    /// <summary>Delayed calls run by <see cref="UnityEngine.EngineLoop.Step"/>.</summary>
    public static class Timing
    {
        private const double Tolerance = 1e-5;
        private static readonly List<KeyValuePair<double, Action>> _pending = new List<KeyValuePair<double, Action>>();

        /// <summary>
        /// Runs <paramref name="action"/> once, in the first frame by which engine time has advanced by at
        /// least <paramref name="delay"/> seconds (within float rounding) from now.
        /// </summary>
        public static void CallDelayed(float delay, Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }
            _pending.Add(new KeyValuePair<double, Action>(UnityEngine.Time.Now + delay, action));
        }

        /// <summary>Runs, earliest first, the calls due by <paramref name="now"/>; calls made meanwhile wait for a later frame.</summary>
        internal static void RunDue(double now)
        {
            List<KeyValuePair<double, Action>> due = _pending.Where(call => call.Key <= now + Tolerance).OrderBy(call => call.Key).ToList();
            _pending.RemoveAll(call => call.Key <= now + Tolerance);
            foreach (KeyValuePair<double, Action> call in due)
            {
                call.Value();
            }
        }

        internal static void Clear()
        {
            _pending.Clear();
        }
    }
}
