/*
 * Owns the one playing BASS stream and pulls every registered decode stream into it. Start creates
 * that stream with Mix as its callback. Mix runs on the BASS thread: it sums each stream's
 * resampled frames into a stereo float block, clamps the block, hands it to BASS and copies it
 * into DataBuffer. AddStream and RemoveStream may be called from other threads, so the list is
 * copied under the lock before each pass. Update awaits each stream's own Update in turn. Stop
 * frees the stream, so a later Start builds it again at the current preferred rate.
 */
namespace Audio.Wave.BassNet.Synths
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Cysharp.Threading.Tasks;
    using IZ.Core.Contexts;
    using Un4seen.Bass;

    /// <summary>
    /// The one output stream a speaker plays: on every pull it renders each registered decode
    /// stream, applies its volume, and sums them into interleaved stereo float.
    /// </summary>
    public class BassNetMixer : LogicBase, IMixer
    {
        private readonly AudioVideoManager _audioVideo;
        private readonly List<IWaveStream> _streams = new();
        private readonly HashSet<IWaveStream> _failed = new();
        private readonly object _lock = new();
        /// <summary>
        /// The callback delegate is kept in a field so it lives as long as the stream that calls
        /// it.
        /// </summary>
        private readonly STREAMPROC _mixProc;
        private float[] _mix = Array.Empty<float>();
        private float[] _source = Array.Empty<float>();
        private int _updatePeriod;

        public int StreamId { get; private set; }
        public int Channels => 2;
        public int SampleRate { get; private set; }
        public FloatRingBuffer DataBuffer { get; } = new(1 << 16);

        public BassNetMixer(AudioVideoManager audioVideo) : base(audioVideo.Context)
        {
            _audioVideo = audioVideo;
            _mixProc = Mix;
            SampleRate = audioVideo.Prefs.SampleRate;
            _updatePeriod = audioVideo.Prefs.AudioUpdatePeriod;
        }

        public UniTask Startup()
        {
            BassNetDeviceManager.Setup(_audioVideo);
            return UniTask.CompletedTask;
        }

        public void Start()
        {
            // Start does nothing while a stream exists; otherwise it rereads the rate and period
            // from the preferences first.
            if (StreamId != 0) return;
            SampleRate = _audioVideo.Prefs.SampleRate;
            _updatePeriod = _audioVideo.Prefs.AudioUpdatePeriod;
            var handle = Bass.BASS_StreamCreate(SampleRate, Channels, BASSFlag.BASS_SAMPLE_FLOAT, _mixProc, IntPtr.Zero);
            if (handle == 0)
                throw new SystemException($"BASS_StreamCreate({SampleRate}, {Channels}, float) for the mixer failed: {Bass.BASS_ErrorGetCode()}");
            StreamId = handle;
            ZContexts.Debug(Log, "[BASS] mixer stream {id} at {rate} Hz", StreamId, SampleRate);
        }

        public void Stop()
        {
            if (StreamId == 0) return;
            // A handle error means the stream is already gone, so only other failures are logged.
            if (!Bass.BASS_StreamFree(StreamId) && Bass.BASS_ErrorGetCode() != BASSError.BASS_ERROR_HANDLE)
                ZContexts.Warning(Log, "[BASS] freeing mixer stream {id} failed: {error}", StreamId, Bass.BASS_ErrorGetCode());
            StreamId = 0;
        }

        public void AddStream(IWaveStream stream)
        {
            lock (_lock)
                if (!_streams.Contains(stream)) _streams.Add(stream);
        }

        public void RemoveStream(IWaveStream stream)
        {
            lock (_lock)
            {
                _streams.Remove(stream);
                _failed.Remove(stream);
            }
        }

        public async UniTask Update()
        {
            IWaveStream[] streams;
            lock (_lock) streams = _streams.ToArray();
            foreach (var stream in streams)
                await stream.Update();
        }

        /// <summary>
        /// Returns the configured update period, never less than 1.
        /// </summary>
        public int BackgroundUpdate(double elapsedMs) => Math.Max(1, _updatePeriod);

        private int Mix(int handle, IntPtr buffer, int length, IntPtr user)
        {
            // Each stereo float frame takes 8 bytes, so a request for 4096 bytes is 512 frames.
            var frames = length / (sizeof(float) * Channels);
            var count = frames * Channels;
            if (_mix.Length < count) _mix = new float[count];
            Array.Clear(_mix, 0, count);
            IWaveStream[] streams;
            lock (_lock) streams = _streams.ToArray();
            foreach (var stream in streams)
            {
                try
                {
                    AddInto(stream, frames);
                }
                catch (Exception e)
                {
                    bool first;
                    // Each failing stream is logged once, until RemoveStream clears its entry; the
                    // other streams still mix.
                    lock (_lock) first = _failed.Add(stream);
                    if (first) ZContexts.Error(Log, e, "[BASS] mixing {stream} failed", stream);
                }
            }
            // Summed streams can go past full scale, so each sample is clamped to the range -1 to
            // 1.
            for (var i = 0; i < count; i++)
                _mix[i] = Math.Clamp(_mix[i], -1f, 1f);
            Marshal.Copy(_mix, 0, buffer, count);
            // The copy for DataBuffer is skipped whole when the block does not fit, rather than
            // written in part.
            if (DataBuffer.AvailableToWrite >= count) DataBuffer.Write(_mix.AsSpan(0, count));
            return count * sizeof(float);
        }

        /// <summary>
        /// Pulls one stream's frames for this block, at its own rate and channel count, and adds
        /// them to the stereo mix. A stream whose handle went away with the device is freed so the
        /// next block creates it again.
        /// </summary>
        private void AddInto(IWaveStream stream, int frames)
        {
            // EnsureStream is called each block, so the stream gets a handle again after
            // FreeStream.
            var id = stream.EnsureStream();
            var info = new BASS_CHANNELINFO();
            if (!Bass.BASS_ChannelGetInfo(id, info))
            {
                // Other errors only skip this stream for this block.
                if (Bass.BASS_ErrorGetCode() == BASSError.BASS_ERROR_HANDLE) stream.FreeStream();
                return;
            }
            var chans = Math.Max(1, info.chans);
            // Source frames needed: with the mixer at 48000 Hz, a 44100 Hz source and 512 frames,
            // ceil(512 × 44100 / 48000) = 471.
            var sourceFrames = info.freq == SampleRate ? frames : (int)Math.Ceiling((double)frames * info.freq / SampleRate);
            var wanted = sourceFrames * chans;
            if (_source.Length < wanted) _source = new float[wanted];
            var got = Bass.BASS_ChannelGetData(id, _source, wanted * sizeof(float));
            if (got <= 0) return;
            var gotFrames = got / sizeof(float) / chans;
            var volume = 1f;
            // The stream's volume attribute is read every block and applied to its samples here.
            Bass.BASS_ChannelGetAttribute(id, BASSAttribute.BASS_ATTRIB_VOL, ref volume);
            var step = (double)info.freq / SampleRate;
            for (var f = 0; f < frames; f++)
            {
                // Linear interpolation at position f × step: with a step of 0.91875, output frame
                // 3 reads source position 2.756, blending frames 2 and 3 by 0.756.
                var at = f * step;
                var i = (int)at;
                // A short read leaves the rest of this stream's block silent.
                if (i >= gotFrames) break;
                var next = Math.Min(i + 1, gotFrames - 1);
                var t = (float)(at - i);
                for (var c = 0; c < Channels; c++)
                {
                    // A mono source feeds both sides, and a source with more than two channels
                    // gives only its first two.
                    var sc = Math.Min(c, chans - 1);
                    var a = _source[i * chans + sc];
                    var b = _source[next * chans + sc];
                    _mix[f * Channels + c] += (a + (b - a) * t) * volume;
                }
            }
        }

        public override void Dispose()
        {
            Stop();
            lock (_lock) _streams.Clear();
            base.Dispose();
        }
    }
}
