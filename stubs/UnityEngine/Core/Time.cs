// Stand-in for UnityEngine.Time (Unity engine): game time stepped by the stand-in's frame loop.
namespace UnityEngine
{
    public static class Time
    {
        static float timeScaleValue = 1f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedTime { get; private set; }
        public static float fixedUnscaledTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedUnscaledDeltaTime
        {
            get { return fixedDeltaTime; }
        }
        /// <summary>
        /// BeginFrame never caps deltaTime with this value, unlike Unity, which limits each frame's
        /// deltaTime to it.
        /// </summary>
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float smoothDeltaTime
        {
            // This stub returns the raw deltaTime, while Unity returns a smoothed value.
            get { return deltaTime; }
        }
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup
        {
            // This stub only advances once per frame, in BeginFrame. Unity reads a real clock, so
            // the value also changes within a frame.
            get { return unscaledTime; }
        }
        public static double timeAsDouble
        {
            get { return time; }
        }
        public static float timeSinceLevelLoad
        {
            get { return time - levelLoadTime; }
        }
        public static bool inFixedTimeStep { get; private set; }

        static float levelLoadTime;
        static float frameTime;
        static float frameDeltaTime;

        public static float timeScale
        {
            get { return timeScaleValue; }
            set { timeScaleValue = Mathf.Max(0f, value); }
        }

        internal static void BeginFrame(float unscaledStep)
        {
            frameCount++;
            unscaledDeltaTime = unscaledStep;
            unscaledTime += unscaledStep;
            deltaTime = unscaledStep * timeScaleValue;
            time += deltaTime;
            frameTime = time;
            frameDeltaTime = deltaTime;
        }

        internal static void BeginFixedStep()
        {
            inFixedTimeStep = true;
            fixedTime += fixedDeltaTime;
            fixedUnscaledTime += fixedDeltaTime;
            time = fixedTime;
            deltaTime = fixedDeltaTime;
        }

        internal static void EndFixedStep()
        {
            inFixedTimeStep = false;
            time = frameTime;
            deltaTime = frameDeltaTime;
        }

        internal static void LevelLoaded()
        {
            levelLoadTime = time;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = fixedTime = fixedUnscaledTime = levelLoadTime = frameTime = frameDeltaTime = 0f;
            frameCount = 0;
            timeScaleValue = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
