// Stand-in for UnityEngine.Time (Unity engine): advanced by EngineLoop.Frame(dt); scaled values follow timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Step(float dt)
        {
            frameCount++;
            unscaledTime += unscaledDeltaTime = dt;
            // Unlike Unity, deltaTime has no maximumDeltaTime cap, so one long dt passes in full.
            time += deltaTime = dt * timeScale;
        }
        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
