// Stand-in for UnityEngine.Time: frame and real-time clocks kept by the frame loop.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Starts when this class is first used rather than at process start, as in Unity.
        /// </summary>
        private static readonly Stopwatch Clock = Stopwatch.StartNew();
        private static double _frameStart;

        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static int frameCount { get; private set; }

        public static int renderedFrameCount { get; private set; }

        public static float realtimeSinceStartup => (float)Clock.Elapsed.TotalSeconds;

        public static double realtimeSinceStartupAsDouble => Clock.Elapsed.TotalSeconds;

        internal static void Start() => _frameStart = realtimeSinceStartupAsDouble;

        internal static void BeginFrame()
        {
            double now = realtimeSinceStartupAsDouble;
            double delta = frameCount == 0 ? 0 : now - _frameStart;
            _frameStart = now;
            deltaTime = (float)System.Math.Min(delta, 0.3333333);
            unscaledDeltaTime = (float)delta;
            time += deltaTime;
        }

        internal static void EndFrame()
        {
            frameCount++;
            renderedFrameCount++;
        }
    }
}
