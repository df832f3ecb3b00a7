// Stand-in for Un4seen.Bass.Bass: a handle table of streams, an output clock that pulls played streams at the real-time rate, DSPs, syncs, device lists and a virtual input.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Un4seen.Bass
{
    public static class Bass
    {
        private sealed class Dsp
        {
            public int Handle, Priority;
            public DSPPROC Proc;
            public IntPtr User;
        }

        private sealed class Sync
        {
            public int Handle;
            public BASSSync Type;
            public SYNCPROC Proc;
            public IntPtr User;
        }

        private sealed class Channel
        {
            public int Handle, Freq, Chans;
            public BASSFlag Flags;
            public STREAMPROC Proc;
            public RECORDPROC RecordProc;
            public IntPtr User;
            public float Volume = 1f;
            public long Position;
            public double PendingFrames;
            public BASSActive State;
            public readonly List<Dsp> Dsps = new();
            public readonly List<Sync> Syncs = new();
            public readonly object Lock = new();
            public IntPtr Buffer;
            public int BufferSize;
            public bool Freed;

            public bool IsDecode => (Flags & BASSFlag.BASS_STREAM_DECODE) != 0;
            public int BytesPerSample => (Flags & BASSFlag.BASS_SAMPLE_FLOAT) != 0 ? 4 : 2;
        }

        private const int StreamProcEnd = unchecked((int)0x80000000);
        private const int MaxRenderFrames = 4096;

        [ThreadStatic] private static BASSError _error;
        private static readonly object Gate = new();
        private static readonly Dictionary<int, Channel> Channels = new();
        private static readonly Dictionary<BASSConfig, int> Config = new()
        {
            [BASSConfig.BASS_CONFIG_BUFFER] = 500,
            [BASSConfig.BASS_CONFIG_UPDATEPERIOD] = 10,
            [BASSConfig.BASS_CONFIG_REC_BUFFER] = 2000
        };
        private static int _nextHandle = 0x10000;
        private static int _device = -1, _freq, _recordDevice = -1;
        private static bool _started;
        private static Thread _clock;

        /// <summary>Whether the one virtual input is listed: on with the launch switch -virtualInput.</summary>
        public static bool VirtualInput { get; set; } = Environment.GetCommandLineArgs().Contains("-virtualInput");

        internal static T Ok<T>(T value)
        {
            _error = BASSError.BASS_OK;
            return value;
        }

        internal static T Fail<T>(BASSError error, T value)
        {
            _error = error;
            return value;
        }

        public static BASSError BASS_ErrorGetCode() => _error;

        public static bool BASS_SetConfig(BASSConfig option, int newvalue)
        {
            if (newvalue < 0 || !Enum.IsDefined(option)) return Fail(BASSError.BASS_ERROR_ILLPARAM, false);
            lock (Gate) Config[option] = newvalue;
            return Ok(true);
        }

        public static int BASS_GetConfig(BASSConfig option)
        {
            lock (Gate) return Config.TryGetValue(option, out var value) ? Ok(value) : Fail(BASSError.BASS_ERROR_ILLPARAM, -1);
        }

        /// <summary>
        /// Always reports two fixed devices, 0 "No sound" and 1 "Virtual output", whatever the
        /// machine has, while BASS lists device 0 followed by the system's real outputs.
        /// </summary>
        public static int BASS_GetDeviceCount() => Ok(2);

        public static bool BASS_GetDeviceInfo(int device, BASS_DEVICEINFO info)
        {
            if (info == null) return Fail(BASSError.BASS_ERROR_ILLPARAM, false);
            if (device < 0 || device >= 2) return Fail(BASSError.BASS_ERROR_DEVICE, false);
            lock (Gate)
            {
                info.name = device == 0 ? "No sound" : "Virtual output";
                info.driver = device == 0 ? string.Empty : "virtual";
                info.type = device == 0 ? 0 : BASSDeviceType.BASS_DEVICE_TYPE_SPEAKERS;
                info.enabled = true;
                info.isDefault = device == 1;
                info.initialized = _device == device;
            }
            return Ok(true);
        }

        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
        {
            if (device == -1) device = 1;
            if (device < 0 || device >= 2) return Fail(BASSError.BASS_ERROR_DEVICE, false);
            if (freq <= 0 || freq > 384000) return Fail(BASSError.BASS_ERROR_FREQ, false);
            lock (Gate)
            {
                if (_device >= 0) return Fail(BASSError.BASS_ERROR_ALREADY, false);
                _device = device;
                _freq = freq;
                _started = true;
                if (_clock == null)
                {
                    _clock = new Thread(RunClock) { IsBackground = true, Name = "bass-output-clock" };
                    _clock.Start();
                }
            }
            return Ok(true);
        }

        public static bool BASS_SetDevice(int device)
        {
            lock (Gate)
            {
                if (device < 0 || device >= 2) return Fail(BASSError.BASS_ERROR_DEVICE, false);
                return _device == device ? Ok(true) : Fail(BASSError.BASS_ERROR_INIT, false);
            }
        }

        public static bool BASS_Start()
        {
            lock (Gate)
            {
                if (_device < 0) return Fail(BASSError.BASS_ERROR_INIT, false);
                _started = true;
            }
            return Ok(true);
        }

        public static bool BASS_Stop()
        {
            lock (Gate)
            {
                if (_device < 0) return Fail(BASSError.BASS_ERROR_INIT, false);
                _started = false;
            }
            return Ok(true);
        }

        public static bool BASS_IsStarted()
        {
            lock (Gate) return Ok(_device >= 0 && _started);
        }

        /// <summary>Frees the device and every stream on it, calling their free syncs.</summary>
        public static bool BASS_Free()
        {
            List<Channel> freed;
            lock (Gate)
            {
                if (_device < 0) return Fail(BASSError.BASS_ERROR_INIT, false);
                _device = -1;
                _started = false;
                freed = Channels.Values.Where(c => c.RecordProc == null).ToList();
            }
            foreach (var channel in freed) FreeChannel(channel);
            return Ok(true);
        }

        /// <summary>
        /// No check is made that BASS_Init has run, so streams can be created with no device,
        /// unlike BASS, which fails with BASS_ERROR_INIT.
        /// </summary>
        public static int BASS_StreamCreate(int freq, int chans, BASSFlag flags, STREAMPROC proc, IntPtr user)
        {
            if (proc == null || chans < 1 || chans > 8) return Fail(BASSError.BASS_ERROR_ILLPARAM, 0);
            if (freq <= 0 || freq > 384000) return Fail(BASSError.BASS_ERROR_FREQ, 0);
            var channel = new Channel { Freq = freq, Chans = chans, Flags = flags, Proc = proc, User = user };
            lock (Gate)
            {
                channel.Handle = _nextHandle++;
                Channels[channel.Handle] = channel;
            }
            return Ok(channel.Handle);
        }

        public static bool BASS_StreamFree(int handle)
        {
            var channel = Find(handle);
            if (channel == null || channel.RecordProc != null) return Fail(BASSError.BASS_ERROR_HANDLE, false);
            FreeChannel(channel);
            return Ok(true);
        }

        public static bool BASS_ChannelGetInfo(int handle, BASS_CHANNELINFO info)
        {
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, false);
            if (info == null) return Fail(BASSError.BASS_ERROR_ILLPARAM, false);
            info.freq = channel.Freq;
            info.chans = channel.Chans;
            info.flags = channel.Flags;
            return Ok(true);
        }

        /// <summary>
        /// Only BASS_ATTRIB_VOL is accepted, and any other attribute gives BASS_ERROR_ILLTYPE,
        /// while BASS supports frequency, pan and many more. The volume is only stored and read
        /// back, because rendering here never applies it to the samples.
        /// </summary>
        public static bool BASS_ChannelSetAttribute(int handle, BASSAttribute attrib, float value)
        {
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, false);
            if (attrib != BASSAttribute.BASS_ATTRIB_VOL || float.IsNaN(value)) return Fail(BASSError.BASS_ERROR_ILLTYPE, false);
            channel.Volume = Math.Max(0f, value);
            return Ok(true);
        }

        public static bool BASS_ChannelGetAttribute(int handle, BASSAttribute attrib, ref float value)
        {
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, false);
            if (attrib != BASSAttribute.BASS_ATTRIB_VOL) return Fail(BASSError.BASS_ERROR_ILLTYPE, false);
            value = channel.Volume;
            return Ok(true);
        }

        public static bool BASS_ChannelPlay(int handle, bool restart)
        {
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, false);
            if (channel.IsDecode) return Fail(BASSError.BASS_ERROR_DECODE, false);
            lock (Gate)
            {
                if (channel.RecordProc == null && _device < 0) return Fail(BASSError.BASS_ERROR_INIT, false);
                if (channel.RecordProc == null && !_started) return Fail(BASSError.BASS_ERROR_START, false);
            }
            lock (channel.Lock)
            {
                if (restart) channel.Position = 0;
                channel.PendingFrames = 0;
                channel.State = BASSActive.BASS_ACTIVE_PLAYING;
            }
            return Ok(true);
        }

        public static bool BASS_ChannelStop(int handle)
        {
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, false);
            lock (channel.Lock) channel.State = BASSActive.BASS_ACTIVE_STOPPED;
            return Ok(true);
        }

        public static BASSActive BASS_ChannelIsActive(int handle)
        {
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, BASSActive.BASS_ACTIVE_STOPPED);
            // A decode channel reports playing even after its STREAMPROC has signalled the end,
            // unlike BASS, which reports stopped once a decode channel reaches its end.
            if (channel.IsDecode) return Ok(BASSActive.BASS_ACTIVE_PLAYING);
            lock (Gate)
                if (channel.State == BASSActive.BASS_ACTIVE_PLAYING && channel.RecordProc == null && !_started)
                    return Ok(BASSActive.BASS_ACTIVE_PAUSED);
            return Ok(channel.State);
        }

        public static long BASS_ChannelGetPosition(int handle)
        {
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, -1L);
            return Ok(Interlocked.Read(ref channel.Position));
        }

        public static bool BASS_ChannelLock(int handle, bool state)
        {
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, false);
            if (state)
            {
                Monitor.Enter(channel.Lock);
                return Ok(true);
            }
            if (!Monitor.IsEntered(channel.Lock)) return Fail(BASSError.BASS_ERROR_ALREADY, false);
            Monitor.Exit(channel.Lock);
            return Ok(true);
        }

        /// <summary>DSPs run after each render of the channel, the highest priority first.</summary>
        public static int BASS_ChannelSetDSP(int handle, DSPPROC proc, IntPtr user, int priority)
        {
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, 0);
            if (proc == null) return Fail(BASSError.BASS_ERROR_ILLPARAM, 0);
            var dsp = new Dsp { Handle = NextHandle(), Priority = priority, Proc = proc, User = user };
            lock (channel.Lock)
            {
                var at = channel.Dsps.FindIndex(d => d.Priority < priority);
                channel.Dsps.Insert(at < 0 ? channel.Dsps.Count : at, dsp);
            }
            return Ok(dsp.Handle);
        }

        public static bool BASS_ChannelRemoveDSP(int handle, int dsp)
        {
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, false);
            lock (channel.Lock)
                return channel.Dsps.RemoveAll(d => d.Handle == dsp) > 0 ? Ok(true) : Fail(BASSError.BASS_ERROR_HANDLE, false);
        }

        /// <summary>
        /// The param argument is ignored, and only BASS_SYNC_FREE syncs ever fire, when the channel
        /// is freed. BASS also fires end, position and other syncs as playback reaches them.
        /// </summary>
        public static int BASS_ChannelSetSync(int handle, BASSSync type, long param, SYNCPROC proc, IntPtr user)
        {
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, 0);
            if (proc == null) return Fail(BASSError.BASS_ERROR_ILLPARAM, 0);
            var sync = new Sync { Handle = NextHandle(), Type = type, Proc = proc, User = user };
            lock (channel.Lock) channel.Syncs.Add(sync);
            return Ok(sync.Handle);
        }

        public static bool BASS_ChannelRemoveSync(int handle, int sync)
        {
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, false);
            lock (channel.Lock)
                return channel.Syncs.RemoveAll(s => s.Handle == sync) > 0 ? Ok(true) : Fail(BASSError.BASS_ERROR_HANDLE, false);
        }

        /// <summary>Renders a decode stream: its STREAMPROC fills the buffer, then its DSPs run. Gives the bytes rendered.</summary>
        public static int BASS_ChannelGetData(int handle, float[] buffer, int length)
        {
            // Only decode channels can be read, and length is a plain byte count. BASS also
            // returns data from playing channels and accepts BASS_DATA flags such as FFT or level
            // in length; here a length carrying those flags fails the range check with
            // BASS_ERROR_ILLPARAM.
            var channel = Find(handle);
            if (channel == null) return Fail(BASSError.BASS_ERROR_HANDLE, -1);
            if (!channel.IsDecode) return Fail(BASSError.BASS_ERROR_NOTAVAIL, -1);
            if (buffer == null || length < 0 || length > buffer.Length * 4) return Fail(BASSError.BASS_ERROR_ILLPARAM, -1);
            lock (channel.Lock)
            {
                if (channel.Freed) return Fail(BASSError.BASS_ERROR_HANDLE, -1);
                var rendered = Render(channel, length);
                if (rendered > 0) Marshal.Copy(channel.Buffer, buffer, 0, rendered / 4);
                return Ok(rendered);
            }
        }

        public static int BASS_RecordGetDeviceCount() => Ok(VirtualInput ? 1 : 0);

        public static bool BASS_RecordGetDeviceInfo(int device, BASS_DEVICEINFO info)
        {
            if (info == null) return Fail(BASSError.BASS_ERROR_ILLPARAM, false);
            if (device < 0 || device >= BASS_RecordGetDeviceCount()) return Fail(BASSError.BASS_ERROR_DEVICE, false);
            lock (Gate)
            {
                info.name = "Virtual input";
                info.driver = "virtual";
                info.type = BASSDeviceType.BASS_DEVICE_TYPE_MICROPHONE;
                info.enabled = true;
                info.isDefault = true;
                info.initialized = _recordDevice == device;
            }
            return Ok(true);
        }

        public static bool BASS_RecordInit(int device)
        {
            if (device == -1) device = 0;
            if (device < 0 || device >= BASS_RecordGetDeviceCount()) return Fail(BASSError.BASS_ERROR_DEVICE, false);
            lock (Gate)
            {
                if (_recordDevice >= 0) return Fail(BASSError.BASS_ERROR_ALREADY, false);
                _recordDevice = device;
            }
            return Ok(true);
        }

        public static bool BASS_RecordGetInfo(BASS_RECORDINFO info)
        {
            if (info == null) return Fail(BASSError.BASS_ERROR_ILLPARAM, false);
            lock (Gate) if (_recordDevice < 0) return Fail(BASSError.BASS_ERROR_INIT, false);
            // The format is fixed at 48000 Hz stereo, while BASS reports the input device's own
            // format.
            info.freq = 48000;
            info.channels = 2;
            return Ok(true);
        }

        /// <summary>Starts the virtual input: a 440 Hz tone handed to the callback every 20 ms until it returns false or the channel stops.</summary>
        public static int BASS_RecordStart(int freq, int chans, BASSFlag flags, RECORDPROC proc, IntPtr user)
        {
            // The callback period that BASS reads from the high word of flags, 100 ms by default,
            // is ignored here: chunks are always 20 ms.
            if (chans < 1 || chans > 2) return Fail(BASSError.BASS_ERROR_ILLPARAM, 0);
            if (freq <= 0 || freq > 384000) return Fail(BASSError.BASS_ERROR_FREQ, 0);
            var channel = new Channel { Freq = freq, Chans = chans, Flags = flags, RecordProc = proc, User = user, State = BASSActive.BASS_ACTIVE_PLAYING };
            lock (Gate)
            {
                if (_recordDevice < 0) return Fail(BASSError.BASS_ERROR_INIT, 0);
                channel.Handle = _nextHandle++;
                Channels[channel.Handle] = channel;
            }
            new Thread(() => RunInput(channel)) { IsBackground = true, Name = "bass-virtual-input" }.Start();
            return Ok(channel.Handle);
        }

        public static bool BASS_RecordFree()
        {
            List<Channel> inputs;
            lock (Gate)
            {
                if (_recordDevice < 0) return Fail(BASSError.BASS_ERROR_INIT, false);
                _recordDevice = -1;
                inputs = Channels.Values.Where(c => c.RecordProc != null).ToList();
            }
            foreach (var channel in inputs) FreeChannel(channel);
            return Ok(true);
        }

        private static int NextHandle()
        {
            lock (Gate) return _nextHandle++;
        }

        private static Channel Find(int handle)
        {
            lock (Gate) return Channels.TryGetValue(handle, out var channel) ? channel : null;
        }

        private static void FreeChannel(Channel channel)
        {
            List<Sync> syncs;
            lock (channel.Lock)
            {
                lock (Gate) Channels.Remove(channel.Handle);
                if (channel.Freed) return;
                channel.Freed = true;
                channel.State = BASSActive.BASS_ACTIVE_STOPPED;
                syncs = channel.Syncs.Where(s => s.Type == BASSSync.BASS_SYNC_FREE).ToList();
                channel.Syncs.Clear();
                channel.Dsps.Clear();
                if (channel.Buffer != IntPtr.Zero) Marshal.FreeHGlobal(channel.Buffer);
                channel.Buffer = IntPtr.Zero;
            }
            foreach (var sync in syncs) sync.Proc(sync.Handle, channel.Handle, 0, sync.User);
        }

        /// <summary>Called under the channel lock: fills the channel buffer with up to length bytes and runs the DSPs over it.</summary>
        private static int Render(Channel channel, int length)
        {
            if (channel.BufferSize < length)
            {
                if (channel.Buffer != IntPtr.Zero) Marshal.FreeHGlobal(channel.Buffer);
                channel.Buffer = Marshal.AllocHGlobal(length);
                channel.BufferSize = length;
            }
            var result = channel.Proc(channel.Handle, channel.Buffer, length, channel.User);
            var ended = result == -1 || (result & StreamProcEnd) != 0;
            var rendered = result == -1 ? 0 : Math.Min(result & ~StreamProcEnd, length);
            if (rendered > 0)
            {
                foreach (var dsp in channel.Dsps.ToArray())
                    dsp.Proc(dsp.Handle, channel.Handle, channel.Buffer, rendered, dsp.User);
                Interlocked.Add(ref channel.Position, rendered);
            }
            if (ended && !channel.IsDecode) channel.State = BASSActive.BASS_ACTIVE_STOPPED;
            return rendered;
        }

        private static void RunClock()
        {
            var watch = Stopwatch.StartNew();
            var last = watch.Elapsed.TotalSeconds;
            while (true)
            {
                int period, buffer;
                lock (Gate)
                {
                    period = Config[BASSConfig.BASS_CONFIG_UPDATEPERIOD];
                    buffer = Math.Max(Config[BASSConfig.BASS_CONFIG_BUFFER], 10);
                }
                Thread.Sleep(period > 0 ? period : 10);
                var now = watch.Elapsed.TotalSeconds;
                var elapsed = now - last;
                last = now;
                List<Channel> playing;
                lock (Gate)
                {
                    if (_device < 0 || !_started) continue;
                    playing = Channels.Values.Where(c => !c.IsDecode && c.RecordProc == null && c.State == BASSActive.BASS_ACTIVE_PLAYING).ToList();
                }
                foreach (var channel in playing)
                {
                    lock (channel.Lock)
                    {
                        if (channel.Freed || channel.State != BASSActive.BASS_ACTIVE_PLAYING) continue;
                        channel.PendingFrames = Math.Min(channel.PendingFrames + elapsed * channel.Freq, channel.Freq * Math.Max(buffer, 2 * period) / 1000.0);
                        while (channel.PendingFrames >= 1 && channel.State == BASSActive.BASS_ACTIVE_PLAYING && !channel.Freed)
                        {
                            var frames = (int)Math.Min(channel.PendingFrames, MaxRenderFrames);
                            channel.PendingFrames -= frames;
                            if (Render(channel, frames * channel.Chans * channel.BytesPerSample) == 0) break;
                        }
                    }
                }
            }
        }

        private static void RunInput(Channel channel)
        {
            var frames = channel.Freq / 50;
            var floats = (channel.Flags & BASSFlag.BASS_SAMPLE_FLOAT) != 0;
            var length = frames * channel.Chans * (floats ? 4 : 2);
            var buffer = Marshal.AllocHGlobal(length);
            var watch = Stopwatch.StartNew();
            long sent = 0;
            try
            {
                while (true)
                {
                    Thread.Sleep(20);
                    lock (channel.Lock)
                    {
                        if (channel.Freed || channel.State != BASSActive.BASS_ACTIVE_PLAYING) return;
                        while (sent + frames <= (long)(watch.Elapsed.TotalSeconds * channel.Freq))
                        {
                            for (var i = 0; i < frames; i++)
                            {
                                var value = 0.2 * Math.Sin(2 * Math.PI * 440 * (sent + i) / channel.Freq);
                                for (var c = 0; c < channel.Chans; c++)
                                {
                                    var at = i * channel.Chans + c;
                                    if (floats) Marshal.WriteInt32(buffer, at * 4, BitConverter.SingleToInt32Bits((float)value));
                                    else Marshal.WriteInt16(buffer, at * 2, (short)(value * short.MaxValue));
                                }
                            }
                            sent += frames;
                            channel.Position += length;
                            if (!channel.RecordProc(channel.Handle, buffer, length, channel.User))
                            {
                                channel.State = BASSActive.BASS_ACTIVE_STOPPED;
                                return;
                            }
                        }
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
