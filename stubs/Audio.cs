// Stand-in for the Unity engine's AudioSource, AudioClip and Animator hashing (not the engine; a plain version that lets the game's code run; no sound is made).
namespace UnityEngine
{
    public enum AudioRolloffMode
    {
        Logarithmic,
        Linear,
        Custom,
    }

    /// <summary>A sound of a given length in seconds.</summary>
    public class AudioClip : Object
    {
        private readonly float _length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            _length = length;
        }

        public float length => _length;
    }

    /// <summary>Plays a clip; here only the settings and the playing time are kept.</summary>
    public class AudioSource : Behaviour
    {
        private bool _playing;
        private double _startTime;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public float spatialBlend { get; set; }

        public bool loop { get; set; }

        public AudioRolloffMode rolloffMode { get; set; } = AudioRolloffMode.Logarithmic;

        /// <summary>True from <see cref="Play"/> until the clip's length of engine time has passed (for ever when looping), while enabled and active.</summary>
        public bool isPlaying => _playing && clip != null && isActiveAndEnabled && (loop || Time.Now - _startTime < clip.length);

        /// <summary>Starts the clip from the beginning; does nothing without a clip.</summary>
        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            _playing = true;
            _startTime = Time.Now;
        }
    }

    /// <summary>Drives animations; only the name hashing is provided.</summary>
    public class Animator : Behaviour
    {
        /// <summary>A fixed 32-bit hash (FNV-1a over the UTF-16 code units) of <paramref name="name"/>.</summary>
        public static int StringToHash(string name)
        {
            uint hash = 2166136261u;
            foreach (char c in name)
            {
                hash = (hash ^ c) * 16777619u;
            }
            return unchecked((int)hash);
        }
    }
}
