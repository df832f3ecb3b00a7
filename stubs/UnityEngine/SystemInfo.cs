// Stand-in for UnityEngine.SystemInfo: facts about the machine the player runs on, read from the operating system.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public static class SystemInfo
    {
        private static string _deviceUniqueIdentifier;

        public static string deviceUniqueIdentifier => _deviceUniqueIdentifier ??= ComputeDeviceId();

        public static DeviceType deviceType => DeviceType.Desktop;

        public static string deviceName => Environment.MachineName;

        public static string deviceModel => ReadFirstLine("/sys/class/dmi/id/product_name") ?? RuntimeInformation.OSArchitecture.ToString();

        public static string operatingSystem => RuntimeInformation.OSDescription;

        public static OperatingSystemFamily operatingSystemFamily =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? OperatingSystemFamily.Windows :
            RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? OperatingSystemFamily.MacOSX :
            RuntimeInformation.IsOSPlatform(OSPlatform.Linux) ? OperatingSystemFamily.Linux : OperatingSystemFamily.Other;

        public static string processorType
        {
            get
            {
                var model = File.Exists("/proc/cpuinfo")
                    ? File.ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("model name", StringComparison.Ordinal))
                    : null;
                return model != null ? model.Substring(model.IndexOf(':') + 1).Trim() : RuntimeInformation.ProcessArchitecture.ToString();
            }
        }

        public static int processorCount => Environment.ProcessorCount;

        /// <summary>
        /// Reads the memory the .NET garbage collector may use, which a container or GC limit can
        /// make smaller than the machine's RAM that Unity reports.
        /// </summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));

        /// <summary>
        /// The graphics values are fixed to those of a player with no GPU: a null device name and
        /// type, zero memory, and a set texture limit. Unity reports the real device.
        /// </summary>
        public static string graphicsDeviceName => "Null Device";

        public static GraphicsDeviceType graphicsDeviceType => GraphicsDeviceType.Null;

        public static int graphicsMemorySize => 0;

        public static int maxTextureSize => 16384;

        private static string ComputeDeviceId()
        {
            var source = ReadFirstLine("/etc/machine-id") ?? ReadFirstLine("/var/lib/dbus/machine-id") ?? Environment.MachineName + "/" + Environment.UserName;
            var hash = SHA1.HashData(Encoding.UTF8.GetBytes(source));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        private static string ReadFirstLine(string path)
        {
            try
            {
                var line = File.Exists(path) ? File.ReadLines(path).FirstOrDefault()?.Trim() : null;
                return string.IsNullOrEmpty(line) ? null : line;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return null;
            }
        }
    }

    public enum OperatingSystemFamily
    {
        Other,
        MacOSX,
        Windows,
        Linux
    }
}
