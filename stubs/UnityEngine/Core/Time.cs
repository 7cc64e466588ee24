// Stand-in for the Unity engine: Time (advanced by EngineHost a fixed step per frame).
namespace UnityEngine
{
    public static class Time
    {
        internal static float s_time, s_unscaledTime, s_deltaTime, s_unscaledDeltaTime, s_realtime, s_fixedTime, s_levelLoadTime;
        internal static int s_frameCount;
        static float s_timeScale = 1f;

        public static float time => s_time;
        public static float deltaTime => s_deltaTime;
        public static float unscaledTime => s_unscaledTime;
        public static float unscaledDeltaTime => s_unscaledDeltaTime;
        /// <summary>
        /// Returns deltaTime as is, unlike Unity, which smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime => s_deltaTime;
        public static float realtimeSinceStartup => s_realtime;
        public static float timeSinceLevelLoad => s_time - s_levelLoadTime;
        public static int frameCount => s_frameCount;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale
        {
            get => s_timeScale;
            set => s_timeScale = value < 0f ? 0f : value;
        }
    }
}
