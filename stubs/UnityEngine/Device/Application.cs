// Stand-in for UnityEngine.Device.Application: the device's view of Application (the same values here).
namespace UnityEngine.Device
{
    /// <summary>
    /// Unlike Unity, this never reports Device Simulator values; it only forwards to Application.
    /// </summary>
    public static class Application
    {
        public static string identifier => UnityEngine.Application.identifier;

        public static string version => UnityEngine.Application.version;

        public static bool isEditor => UnityEngine.Application.isEditor;

        public static bool isPlaying => UnityEngine.Application.isPlaying;

        public static string persistentDataPath => UnityEngine.Application.persistentDataPath;

        public static RuntimePlatform platform => UnityEngine.Application.platform;
    }
}
