/*
 * Feeds audio made elsewhere into the mixer as a float decode stream. PipeData, called by the
 * producer, downmixes the input, resamples it to the stream rate and appends it to a ring buffer.
 * Pull, which BASS calls on its own thread, drains that buffer and pads any shortfall with zeros.
 * The shared lock guards the ring buffer between the two threads.
 */
namespace Audio.Wave.BassNet.Speakers
{
    using System;
    using System.Runtime.InteropServices;
    using Un4seen.Bass;

    /// <summary>
    /// A push stream: samples handed to PipeData are converted to the mixer's format, queued, and
    /// given out as the mixer pulls; an empty queue plays silence.
    /// </summary>
    public class BassNetPipe : BassNetStream, IAudioOutputPipe
    {
        private const int Channels = 2;
        private readonly FloatRingBuffer _queue = new(1 << 18);
        private readonly object _lock = new();
        /// <summary>
        /// The callback delegate is kept in a field so it stays alive for as long as BASS calls it.
        /// </summary>
        private readonly STREAMPROC _proc;
        private float[] _scratch = Array.Empty<float>();
        private int _rate;

        public BassNetPipe(AudioVideoManager audioVideo) : base(audioVideo)
        {
            _proc = Pull;
        }

        public void PipeData(float[] data, int numChannels, int sampleRate)
        {
            if (data == null || data.Length == 0 || numChannels <= 0 || sampleRate <= 0) return;
            // Until CreateStream has set the stream rate, the rate from the preferences is the
            // target.
            var rate = _rate > 0 ? _rate : (int)AudioVideo.Prefs.SampleRate;
            if (numChannels > Channels)
            {
                // Channels past the first two are dropped; six-channel input keeps channels 0 and
                // 1 of each frame.
                var frames = data.Length / numChannels;
                var front = new float[frames * Channels];
                for (var f = 0; f < frames; f++)
                    for (var c = 0; c < Channels; c++)
                        front[f * Channels + c] = data[f * numChannels + c];
                data = front;
                numChannels = Channels;
            }
            var converted = AudioBuffer.ConvertStream(data, numChannels, Channels, sampleRate, rate);
            lock (_lock)
            {
                // Input that does not fit is dropped, and the count is cut to whole stereo frames:
                // with room for 1001 floats, 1000 are written.
                var whole = Math.Min(converted.Length, _queue.AvailableToWrite) / Channels * Channels;
                _queue.Write(converted.AsSpan(0, whole));
            }
        }

        protected override int CreateStream()
        {
            _rate = AudioVideo.Prefs.SampleRate;
            return Bass.BASS_StreamCreate(_rate, Channels, BASSFlag.BASS_SAMPLE_FLOAT | BASSFlag.BASS_STREAM_DECODE, _proc, IntPtr.Zero);
        }

        private int Pull(int handle, IntPtr buffer, int length, IntPtr user)
        {
            // BASS asks for bytes, and each float sample takes four of them.
            var count = length / sizeof(float);
            if (_scratch.Length < count) _scratch = new float[count];
            int read;
            lock (_lock) read = _queue.Read(_scratch.AsSpan(0, count));
            // Whatever the queue could not supply is zeroed, so an underrun plays silence instead
            // of stale samples.
            Array.Clear(_scratch, read, count - read);
            Marshal.Copy(_scratch, 0, buffer, count);
            return count * sizeof(float);
        }

        public override void Dispose()
        {
            AudioVideo.Mixer?.RemoveStream(this);
            base.Dispose();
        }
    }
}
