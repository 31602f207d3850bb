// Stands in for UnityEngine.Screen, Resolution, ScreenOrientation and SleepTimeout (Unity engine): a fixed
// landscape screen, 1920x1080 unless SetResolution changes it.
namespace UnityEngine
{
    public enum ScreenOrientation { LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4 }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        static Resolution current = new Resolution { width = 1920, height = 1080, refreshRate = 60 };

        public static int width { get { return current.width; } }
        public static int height { get { return current.height; } }
        public static float dpi { get { return 160f; } }
        public static bool fullScreen { get; set; } = true;
        public static Resolution currentResolution { get { return current; } }
        public static Rect safeArea { get { return new Rect(0f, 0f, current.width, current.height); } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen) { SetResolution(width, height, fullscreen, current.refreshRate); }
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            // The new resolution takes effect at once here; Unity applies it only when the current
            // frame ends.
            current = new Resolution { width = width, height = height, refreshRate = preferredRefreshRate };
            fullScreen = fullscreen;
        }
    }
}
