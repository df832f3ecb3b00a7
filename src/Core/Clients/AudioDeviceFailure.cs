using System;

namespace Veldetro.Core.Clients
{
    public static class AudioDeviceFailure
    {
        private static readonly string[] NoDeviceMarks =
        {
            "BASS_ERROR_DEVICE", "BASS_ERROR_NO3D", "BASS_ERROR_DRIVER", "no audio device", "no device", "device not found", "no such device"
        };

        /// <summary>True when a device error message means there is simply no such device, not a fault.</summary>
        public static bool IsNoDevice(string message)
        {
            if (string.IsNullOrEmpty(message)) return false;
            foreach (var mark in NoDeviceMarks)
                if (message.Contains(mark, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        /// <summary>The user-facing phrase for a device kind that is missing, e.g. "Speaker" gives "no speaker available".</summary>
        public static string Missing(string typeName) =>
            $"no {(string.IsNullOrEmpty(typeName) ? "audio device" : typeName.ToLowerInvariant())} available";
    }
}
