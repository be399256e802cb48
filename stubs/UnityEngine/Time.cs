// Stand-in for the Unity engine (UnityEngine): Time, a simulated clock advanced only by Engine.Step
namespace UnityEngine
{
    public static class Time
    {
        internal static double now, unscaledNow;
        public static float time => (float)now;
        public static float deltaTime { get; private set; }
        public static float unscaledTime => (float)unscaledNow;
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// This stub gives simulated unscaled time, unlike Unity's real wall-clock time since
        /// startup.
        /// </summary>
        public static float realtimeSinceStartup => (float)unscaledNow;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            now += deltaTime;
            unscaledNow += dt;
            frameCount++;
        }

        internal static void Reset()
        {
            now = unscaledNow = 0;
            deltaTime = unscaledDeltaTime = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
