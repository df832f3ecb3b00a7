// Stand-in for UnityEngine.AudioSettings: the audio clock in seconds.
using System.Diagnostics;

namespace UnityEngine
{
    public static class AudioSettings
    {
        private static readonly Stopwatch Clock = Stopwatch.StartNew();

        public static double dspTime => Clock.Elapsed.TotalSeconds;
    }
}
