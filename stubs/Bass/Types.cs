// Stand-in for the Un4seen.Bass (Bass.Net) enums, info classes and callback delegates.
using System;

namespace Un4seen.Bass
{
    public delegate int STREAMPROC(int handle, IntPtr buffer, int length, IntPtr user);

    public delegate void DSPPROC(int handle, int channel, IntPtr buffer, int length, IntPtr user);

    public delegate void SYNCPROC(int handle, int channel, int data, IntPtr user);

    public delegate bool RECORDPROC(int handle, IntPtr buffer, int length, IntPtr user);

    /// <summary>
    /// Only some BASS error codes have a member here, while BASS itself defines more, such as its
    /// driver and buffer-lost errors.
    /// </summary>
    public enum BASSError
    {
        BASS_ERROR_UNKNOWN = -1,
        BASS_OK = 0,
        BASS_ERROR_MEM = 1,
        BASS_ERROR_FILEOPEN = 2,
        BASS_ERROR_HANDLE = 5,
        BASS_ERROR_FORMAT = 6,
        BASS_ERROR_INIT = 8,
        BASS_ERROR_START = 9,
        BASS_ERROR_ALREADY = 14,
        BASS_ERROR_ILLTYPE = 19,
        BASS_ERROR_ILLPARAM = 20,
        BASS_ERROR_DEVICE = 23,
        BASS_ERROR_FREQ = 25,
        BASS_ERROR_NOTAVAIL = 37,
        BASS_ERROR_DECODE = 38,
        BASS_ERROR_FILEFORM = 41
    }

    public enum BASSConfig
    {
        BASS_CONFIG_BUFFER = 0,
        BASS_CONFIG_UPDATEPERIOD = 1,
        BASS_CONFIG_REC_BUFFER = 19
    }

    [Flags]
    public enum BASSInit
    {
        BASS_DEVICE_DEFAULT = 0
    }

    [Flags]
    public enum BASSFlag
    {
        BASS_DEFAULT = 0,
        BASS_SAMPLE_FLOAT = 0x100,
        BASS_STREAM_DECODE = 0x200000
    }

    public enum BASSSync
    {
        BASS_SYNC_FREE = 0x40000000
    }

    public enum BASSAttribute
    {
        BASS_ATTRIB_VOL = 2
    }

    public enum BASSActive
    {
        BASS_ACTIVE_STOPPED = 0,
        BASS_ACTIVE_PLAYING = 1,
        BASS_ACTIVE_STALLED = 2,
        BASS_ACTIVE_PAUSED = 3
    }

    [Flags]
    public enum BASSDeviceType
    {
        BASS_DEVICE_TYPE_NETWORK = 1 << 20,
        BASS_DEVICE_TYPE_SPEAKERS = 1 << 21,
        BASS_DEVICE_TYPE_LINE = 1 << 22,
        BASS_DEVICE_TYPE_HEADPHONES = 1 << 23,
        BASS_DEVICE_TYPE_MICROPHONE = 1 << 24,
        BASS_DEVICE_TYPE_HEADSET = 1 << 25,
        BASS_DEVICE_TYPE_HANDSET = 1 << 26,
        BASS_DEVICE_TYPE_DIGITAL = 1 << 27,
        BASS_DEVICE_TYPE_SPDIF = 1 << 28,
        BASS_DEVICE_TYPE_HDMI = 1 << 29,
        BASS_DEVICE_TYPE_DISPLAYPORT = 1 << 30
    }

    public sealed class BASS_DEVICEINFO
    {
        public string name = string.Empty;
        public string driver = string.Empty;
        public BASSDeviceType type;
        internal bool enabled, isDefault, initialized;

        public bool IsEnabled => enabled;
        public bool IsDefault => isDefault;
        public bool IsInitialized => initialized;

        public override string ToString() => name;
    }

    public sealed class BASS_CHANNELINFO
    {
        public int freq;
        public int chans;
        public BASSFlag flags;
    }

    public sealed class BASS_RECORDINFO
    {
        public int freq;
        internal int inputs = 1, channels;

        public int Channels => channels;
    }

    public static class BassNet
    {
        /// <summary>
        /// The body is empty, so nothing is recorded; in Bass.Net this call registers the library
        /// so that it does not show its registration splash screen.
        /// </summary>
        public static void Registration(string email, string registrationKey)
        {
        }
    }
}
