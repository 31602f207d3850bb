// Stands in for UnityEngine.Time (Unity engine): game time that the frame loop advances by one frame per Step.
// A frame lasts captureDeltaTime (1/60 s unless set; 1/targetFrameRate when that is set).
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float captureDeltaTime { get; set; }
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        internal static void Begin() { clock.Restart(); }

        internal static void Advance()
        {
            float frame = captureDeltaTime > 0f ? captureDeltaTime : Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60f;
            frameCount++;
            unscaledDeltaTime = frame;
            unscaledTime += frame;
            deltaTime = frame * timeScale;
            time += deltaTime;
        }
    }
}
