/*
 * Lists native output devices and feeds the current one from the mixer's ring buffer. The chosen
 * speaker's key is stored in preferences, so the choice persists. Refresh wraps each reported
 * device in a JuceSpeaker before merging them through LoadDevices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Json;
using Serilog;
using Cysharp.Threading.Tasks;
using Audio.Wave;
using System.Buffers;

namespace Audio.Wave.Juce.Speakers
{
    public class JuceSpeakerManager : JuceDeviceManager<JuceSpeaker>, ISpeakerManager
    {
        public List<ISpeakerDevice> AllDevices => Devices.Cast<ISpeakerDevice>().ToList();
        public ISpeakerDevice CurrentDevice => Current;

        public override string CurrentDeviceKey
        {
            get => AudioVideo.Prefs.CurrentSpeaker;
            set => AudioVideo.Prefs.CurrentSpeaker = value;
        }

        /// <summary>
        /// New speaker objects are built on every refresh, but LoadDevices keeps the existing ones
        /// for known keys.
        /// </summary>
        public override async UniTask Refresh()
        {
            var output = await JuceAudioBridge.GetOutputDevices(Context);
            Log.Information("[NATIVE-STARTUP] output devices {count}", output.Count);
            await LoadDevices(output.Select(d => new JuceSpeaker(this, d)).ToList());
        }

        private static readonly ArrayPool<float> _dataPool = ArrayPool<float>.Shared;
        private const int MaxBlocksPerUpdate = 16;
        private const int PreferredBlockFrames = 256;

        /// <summary>
        /// Drains the mixer ring in blocks of at most 256 frames and at most 16 blocks per call, so
        /// up to 4096 frames move per update and the rest waits for the next call. In stereo a
        /// block is 512 samples, so 1300 waiting samples go out as 512, 512 and 276.
        /// </summary>
        public override void BackgroundUpdate(double elapsedMs)
        {
            base.BackgroundUpdate(elapsedMs);

            var mix = AudioVideo.Mixer;
            if (mix == null)
            {
                return;
            }

            var device = Current;
            if (device == null)
            {
                return;
            }

            var ring = mix.DataBuffer;           // FloatRingBuffer
            var channels = mix.Channels;
            var rate = mix.SampleRate;
            if (channels <= 0 || rate <= 0) return;

            var blockSamples = PreferredBlockFrames * channels;
            for (int i = 0; i < MaxBlocksPerUpdate; i++)
            {
                var available = ring.AvailableToRead;
                if (available <= 0) break;

                var take = Math.Min(available, blockSamples);
                var buf = _dataPool.Rent(take);
                try
                {
                    var read = ring.Read(buf.AsSpan(0, take));
                    if (read <= 0) break;
                    device.PipeAudio(buf.AsSpan(0, read), channels, rate);
                }
                finally
                {
                    _dataPool.Return(buf);
                }
            }
        }


        public JuceSpeakerManager(AudioVideoManager context) : base(context)
        {
        }

        /// <summary>
        /// A refresh request re-reads the native device list after the base update.
        /// </summary>
        public override async UniTask Update(bool refresh)
        {
            await base.Update(refresh);

            if (refresh)
            {
                await Refresh();
            }
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
