// Stand-in for UnityEngine.Screen: the window's size in pixels, its DPI and safe area; the start or SetResolution sets them.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1280;

        public static int height { get; private set; } = 800;

        public static float dpi { get; set; } = 96;

        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.Windowed;

        public static Rect safeArea => new Rect(0, 0, width, height);

        /// <summary>
        /// Gives the window's size and a fixed 60 Hz, where Unity reports the display's current
        /// mode.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRateRatio = new RefreshRate { numerator = 60, denominator = 1 } };

        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreenMode = fullscreenMode;
        }
    }

    public struct Resolution
    {
        public int width { get; set; }

        public int height { get; set; }

        public RefreshRate refreshRateRatio { get; set; }

        public override string ToString() => width + " x " + height + " @ " + refreshRateRatio.value + "Hz";
    }

    public struct RefreshRate
    {
        public uint numerator;
        public uint denominator;

        public double value => denominator == 0 ? 0 : (double)numerator / denominator;
    }
}
