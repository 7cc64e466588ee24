// Stand-in for the Unity engine: audio. Sources keep their settings and count as playing from Play
// until their clip's length has passed (in scaled game time) or Stop; no sound is made.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        private float mStartTime;
        private bool mPlaying;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public int priority { get; set; } = 128;
        public bool playOnAwake { get; set; } = true;
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool bypassEffects { get; set; }
        public bool bypassListenerEffects { get; set; }
        public float panStereo { get; set; }
        public float spatialBlend { get; set; }
        public float spread { get; set; }
        public float dopplerLevel { get; set; } = 1f;

        public bool isPlaying
        {
            get
            {
                if (!mPlaying || clip == null) return false;
                if (!loop && Time.time - mStartTime >= clip.length) mPlaying = false;
                return mPlaying;
            }
        }

        public void Play()
        {
            mPlaying = clip != null;
            mStartTime = Time.time;
        }

        public void Stop() { mPlaying = false; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
