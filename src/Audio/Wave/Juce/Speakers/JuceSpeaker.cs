/*
 * Output device that sends audio from the caller to the native output. PipeAudio converts each
 * interleaved block to the device's channel count in a pooled buffer, then pushes it along with
 * the count of valid samples.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Json;
using Serilog;
using Audio.Wave;
using Audio.Instruments;
using Audio.Wave.Juce;

namespace Audio.Wave.Juce.Speakers
{
    public class JuceSpeaker : JuceDevice<JuceSpeakerData>, ISpeakerDevice
    {
        private readonly JuceSpeakerManager _manager;

        /// <summary>
        /// The channel count is the number of output channel names reported for the device.
        /// </summary>
        public override ushort NumChannels => (ushort)Data.OutputChannels.Count;

        protected bool IsMono => (NumChannels == 1);
        protected bool IsStereo => (NumChannels >= 2);

        /// <summary>
        /// Opens the native output before marking the device active and making it the manager's
        /// current device, so a failed native start leaves both unchanged.
        /// </summary>
        public override void Start()
        {
            if (Data.OutputChannels.Count < 1)
            {
                throw new ArgumentException("Output not supported!");
            }

            JuceAudioBridge.StartAudioOutput(Name);

            Log.Information("[NATIVE-STARTUP] speaker started {device}", Name);
            base.Start();
            _manager.OnDeviceStarting(this);
        }

        public override void Stop()
        {
            JuceAudioBridge.StopAudioOutput();
            base.Stop();
        }

        private static readonly ArrayPool<float> Pool = ArrayPool<float>.Shared;
        /// <summary>
        /// Input is silently dropped while the device is inactive or when it is not a whole number
        /// of frames, and a rate mismatch throws. For example, 512 floats at two input channels
        /// make 256 frames, so a mono device needs 256 output floats. The rented array may be
        /// longer than that, so only the first outSamples are pushed.
        /// </summary>
        public void PipeAudio(ReadOnlySpan<float> data, int numInputChannels, int sampleRate)
        {
            if (!IsActive)
                return;
            
            if (sampleRate != SampleRate)
                throw new NotSupportedException("SampleRate mismatch. Fix upstream (BASS/JUCE) or add stateful resampler.");
            
            if (numInputChannels <= 0) return;
            if (data.Length % numInputChannels != 0) return;

            int inFrames = data.Length / numInputChannels;
            int outNeeded = inFrames * NumChannels;
            var outBuf = Pool.Rent(outNeeded);
            try
            {
                int outSamples = AudioBuffer.ConvertStreamInto(
                    data, numInputChannels,
                    NumChannels, sampleRate, SampleRate,
                    outBuf.AsSpan(0, outNeeded)
                );
                // Stops the timer at the first block that carries non-silent audio, so only that
                // block is logged.
                if (InstrumentDevice.MidiTimer?.IsRunning == true &&
                    HasAnyNonZero(outBuf.AsSpan(0, outSamples)))
                {
                    Log.Information("[MIDI] synth took {ms}ms",
                        InstrumentDevice.MidiTimer.ElapsedTicks / 10000f);
                    InstrumentDevice.MidiTimer.Stop();
                }

                JuceAudioBridge.PushAudioToOutput(outBuf, outSamples, NumChannels);
            }
            finally
            {
                Pool.Return(outBuf);
            }
        }

        private static bool HasAnyNonZero(ReadOnlySpan<float> s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                if (Math.Abs(s[i]) > 1e-12f) return true;
            }

            return false;
        }

        public JuceSpeaker(JuceSpeakerManager manager, JuceSpeakerData data) : base(manager.AudioVideo, data)
        {
            this._manager = manager;
        }
    }

    public class JuceSpeakerData : JuceDeviceData
    {
        public List<string> OutputChannels { get; set; }
    }
}
