using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;


namespace Audio
{
    /// <summary>
    /// Static helpers for PCM sample conversion, channel mapping, resampling, level metering and
    /// clamping of audio buffer settings read as strings.
    /// </summary>
    public static class AudioBuffer
    {
        public const ushort MinimumOutputBufferSize = 4;
        public const ushort MaximumOutputBufferSize = 256;
        public const ushort MinimumInputBufferSize = 32;
        public const ushort MaximumInputBufferSize = 2048;
        public const ushort MinimumUpdatePeriod = 1;
        public const ushort DefaultUpdatePeriod = 2;
        public const ushort MaximumUpdatePeriod = 256;
        public const int DefaultSampleRate = 48000;
        
        /// <summary>
        /// Null or unparsable input yields the platform default; parsed values are clamped to
        /// 4..256, so "0" becomes 4 and "1000" becomes 256.
        /// </summary>
        public static ushort ParseOutputBuffer(string v)
        {
            if (v == null || !ushort.TryParse(v, out var outputMs)) 
                return DefaultOutputBuffer;
            
            if (outputMs < MinimumOutputBufferSize) return MinimumOutputBufferSize;
            return outputMs > MaximumOutputBufferSize ? MaximumOutputBufferSize : outputMs;
        } 
        
        /// <summary>
        /// Same rule as the output buffer, clamped to 32..2048; a failed parse gives 1000, which
        /// lies inside the range.
        /// </summary>
        public static ushort ParseInputBuffer(string v)
        {
            if (v == null || !ushort.TryParse(v, out var inputMs)) 
                return DefaultInputBuffer;
            
            if (inputMs < MinimumInputBufferSize) return MinimumInputBufferSize;
            return inputMs > MaximumInputBufferSize ? MaximumInputBufferSize : inputMs;
        } 
        
        /// <summary>
        /// Null or unparsable input gives 2; parsed values are clamped to 1..256, so "0" becomes 1.
        /// </summary>
        public static ushort ParseUpdatePeriod(string v)
        {
            if (v == null || !ushort.TryParse(v, out var updatePeriodMs)) 
                return DefaultUpdatePeriod;
            
            if (updatePeriodMs < MinimumUpdatePeriod) return MinimumUpdatePeriod;
            return updatePeriodMs > MaximumUpdatePeriod ? MaximumUpdatePeriod : updatePeriodMs;
        } 
        
        /// <summary>
        /// ushort only holds up to 65535, so "96000" fails to parse and falls back to 48000 like
        /// any other rejected text.
        /// </summary>
        public static ushort ParseSampleRate(string v)
        {
            if (v == null || !ushort.TryParse(v, out var sampleRate)) 
                return DefaultSampleRate;
            
            // Only values in SampleRates are accepted; any other parsed rate becomes the default
            // rather than being clamped.
            return SampleRates.Contains(sampleRate) ? sampleRate : (ushort)DefaultSampleRate;
        }

        private static ushort DefaultOutputBuffer
        {
            get
            {
                // Android gets a 60 ms default output buffer, every other platform 30 ms.
                return UnityEngine.Application.platform switch
                {
                    RuntimePlatform.Android => 60,
                    _ => 30
                };
            }
        }

        private static ushort DefaultInputBuffer => 1000;

        public static float[] Pcm16ToFloat(short[] pcm)
        {
            var floats = new float[pcm.Length];
            for (var i = 0; i < pcm.Length; i++)
            {
                // Dividing by 32768 maps -32768 to exactly -1.0 and 32767 to just under 1.0.
                floats[i] = pcm[i] / 32768f;
            }
            return floats;
        }

        /// <summary>
        /// Despite the name, input is 16-bit little-endian PCM bytes, two per sample, low byte
        /// first.
        /// </summary>
        public static float[] Pcm8ToFloat(byte[] pcmBytes)
        {
            if (pcmBytes.Length % 2 != 0)
                throw new ArgumentException("PCM byte array length must be even (16-bit samples).");

            var sampleCount = pcmBytes.Length / 2;
            var floats = new float[sampleCount];
    
            for (var i = 0; i < sampleCount; i++)
            {
                // combine two bytes into one 16-bit signed integer
                var sample = (short)(pcmBytes[i * 2] | (pcmBytes[i * 2 + 1] << 8));
                floats[i] = sample / 32768f;
            }

            return floats;
        }
        
        public static short[] FloatToPcm16(float[] samples)
        {
            var result = new short[samples.Length];
            for (var i = 0; i < samples.Length; i++)
            {
                var v = samples[i];
                // Clamping first keeps out-of-range floats from wrapping when cast to short.
                v = Math.Clamp(v, -1f, 1f);
                // Scaling by 32767 rather than 32768 keeps +1.0 in range; -1.0 becomes -32767, so
                // a round trip through Pcm16ToFloat is not exact at the negative end.
                result[i] = (short)(v * short.MaxValue);
            }
            return result;
        }
        
        public static byte[] FloatToPcm8(float[] samples)
        {
            var shorts = FloatToPcm16(samples);
            return ConvertShortToBytePCM(shorts);
        }
        
        public static byte[] ConvertShortToBytePCM(short[] samples)
        {
            var bytes = new byte[samples.Length * 2];
            // BlockCopy writes each short in machine byte order, which is little-endian on the
            // usual Unity targets.
            Buffer.BlockCopy(samples, 0, bytes, 0, bytes.Length);
            return bytes;
        }
        
        public static float[] MonoToStereo(float[] mono)
        {
            // Output is interleaved L,R pairs, each holding the same mono value.
            var stereo = new float[mono.Length * 2];
            for (var i = 0; i < mono.Length; i++)
            {
                stereo[i * 2] = mono[i];
                stereo[i * 2 + 1] = mono[i];
            }
            return stereo;
        }        
        
        
        public static float[] StereoToMono(float[] stereo)
        {
            // Odd lengths are rejected because each output sample needs a full L,R pair.
            if (stereo.Length % 2 != 0) throw new ArgumentException("Did not receive stereo data!");
            var mono = new float[stereo.Length / 2];
            for (var i = 0; i < stereo.Length; i += 2)
            {
                var l = stereo[i];
                var r = stereo[i + 1];
                mono[i / 2] = (l + r) / 2f;
            }
            return mono;
        }

        /// <summary>
        /// Frames keep their order; the extra channels of each output frame are set to zero.
        /// Trailing samples that do not fill a whole input frame are dropped.
        /// </summary>
        public static float[] FillEmptyChannels(float[] samples, int numChannels, int numDesiredChannels)
        {
            var fillSteps = numDesiredChannels - numChannels;
            var inFrames = samples.Length / numChannels;
            var outFrames = inFrames;
            
            var output = new float[outFrames * numDesiredChannels];
            for (var f = 0;f < inFrames;f ++) 
            {
                // write current frame
                var outOffset = f * numDesiredChannels;
                for (var c = 0; c < numChannels; ++c)
                {
                    output[outOffset + c] = samples[f * numChannels + c];
                }

                // write stereo fills
                for (var sf = 0; sf < fillSteps; ++sf)
                {
                    // new float[] is already zeroed, so this write only makes the fill explicit.
                    output[outOffset + numChannels + sf] = 0f;
                }
            }
            
            return output;
        }
        

        /// <summary>
        /// Offline linear-interpolation resampler for *interleaved* float audio.
        /// </summary>
        /// <param name="input">Interleaved PCM samples (len = frames × numChannels).</param>
        /// <param name="numChannels">Number of channels (e.g. 1 = mono, 2 = stereo).</param>
        /// <param name="inputRate">Input sample rate in Hz.</param>
        /// <param name="outputRate">Desired output sample rate in Hz.</param>
        /// <returns>Interleaved, resampled buffer.</returns>
        public static float[] Resample(float[] input, int numChannels, int inputRate, int outputRate)
        {
            if (inputRate <= 0 || outputRate <= 0 || numChannels <= 0)
                throw new ArgumentException("Invalid rate or channel count");

            var inputFrames = input.Length / numChannels;
            var ratio = (double)outputRate / inputRate;            // ≥1 upsample <1 downsample
            // Ceiling rounds the frame count up, e.g. 441 frames at 44100 to 48000 give 480.
            var outputFrames = (int)Math.Ceiling(inputFrames * ratio);

            var output = new float[outputFrames * numChannels];

            // for every output frame …
            for (var o = 0; o < outputFrames; o++)
            {
                // … compute fractional position inside the *input* buffer
                var srcF = o / ratio;
                // srcF never goes beyond inputFrames - 1 + ratio's rounding, so i0 stays in range
                // for nonempty input; i1 is clamped so the last frame is reused instead of reading
                // past the end.
                var i0 = (int)Math.Floor(srcF);
                var frac = srcF - i0;                 // interpolation weight
                // With empty input outputFrames is 0 and the loop never runs, so inputFrames - 1
                // of -1 is never used.
                var i1 = Math.Min(i0 + 1, inputFrames - 1);

                // interpolate each channel
                for (var ch = 0; ch < numChannels; ch++)
                {
                    var s0 = input[i0 * numChannels + ch];
                    var s1 = input[i1 * numChannels + ch];
                    output[o * numChannels + ch] = (float)((1 - frac) * s0 + frac * s1);
                }
            }
            
            return output;
        }

        /// <summary>
        /// Converts the samples to the desired channel count and sample rate.
        /// </summary>
        /// <param name="data">The PCM data</param>
        /// <param name="numInputChannels">the input</param>
        /// <param name="numOutputChannels">the desired output channel count</param>
        public static float[] ConvertStream(float[] data, int numInputChannels, int numOutputChannels, int inputSampleRate, int outputSampleRate)
        {
            if (numInputChannels <= 0) throw new ArgumentException("numChannels must be > 0");
            // Resampling runs before the channel change and uses the input channel count, because
            // the data still has that layout at this point.
            if (inputSampleRate != outputSampleRate)
                data = Resample(data, numInputChannels, inputSampleRate, outputSampleRate);

            // Only 1 to many and 2 to 1 are converted; every other channel pair is returned with
            // its input layout unchanged.
            if (numInputChannels == 1 && numOutputChannels > 1)
            {
                // MonoToStereo always yields two channels, even when more are asked for.
                data = MonoToStereo(data);
                
            }
            else if (numInputChannels == 2 && numOutputChannels == 1)
            {
                data = StereoToMono(data);
            }
            
            return data;
        }
        
        /// <summary>
        /// GC-free channel expander that writes into a caller-provided buffer.
        /// Supports:
        /// - 1 ch → N ch (N ≥ 2): duplicates the mono sample into all output channels
        /// - N ch → 1 ch (N ≥ 2): downmix by averaging all input channels
        /// - Same channel count: straight copy
        /// - General C→O: if C > O, we truncate; if C < O, we fill the first C and zero the rest.
        ///
        /// NOTE: This does NOT resample. If inputSampleRate != outputSampleRate, throw
        ///       so you can handle resampling upstream (with state).
        /// </summary>
        /// <returns>Number of floats written to <paramref name="output"/>.</returns>
        public static int ConvertStreamInto(
            ReadOnlySpan<float> input,
            int numInputChannels,
            int numOutputChannels,
            int inputSampleRate,
            int outputSampleRate,
            Span<float> output)
        {
            if (numInputChannels <= 0) throw new ArgumentException("numInputChannels must be > 0");
            if (numOutputChannels <= 0) throw new ArgumentException("numOutputChannels must be > 0");
            // Empty input returns before the rate check, so mismatched rates do not throw for an
            // empty span.
            if (input.Length == 0) return 0;
            if (input.Length % numInputChannels != 0)
                throw new ArgumentException("Input length must be a multiple of numInputChannels.");

            if (inputSampleRate != outputSampleRate)
                throw new NotSupportedException("Avoid resampling inside ConvertStreamInto; use a stateful resampler upstream.");

            var frames = input.Length / numInputChannels;
            var requiredOut = frames * numOutputChannels;
            // output may be longer than needed; only the first requiredOut floats are written.
            if (output.Length < requiredOut)
                throw new ArgumentException($"Output buffer too small. Need {requiredOut} floats, got {output.Length}.");

            // No channel change → straight copy
            if (numInputChannels == numOutputChannels)
            {
                var totalIn = frames * numInputChannels;
                // CopyTo writes into the start of output; the length check above guarantees it
                // fits.
                input.Slice(0, totalIn).CopyTo(output);
                return totalIn;
            }

            // 1 → N (N ≥ 2): duplicate mono across all channels
            if (numInputChannels == 1 && numOutputChannels >= 2)
            {
                var w = 0;
                for (int f = 0; f < frames; f++)
                {
                    // With one input channel the frame index is also the sample index.
                    float s = input[f];
                    for (int oc = 0; oc < numOutputChannels; oc++)
                        output[w++] = s;
                }
                return requiredOut;
            }

            // N → 1 (N ≥ 2): average all input channels per frame
            if (numOutputChannels == 1 && numInputChannels >= 2)
            {
                int w = 0, r = 0;
                for (int f = 0; f < frames; f++)
                {
                    float acc = 0f;
                    for (int c = 0; c < numInputChannels; c++)
                        acc += input[r++];
                    // Averaging keeps the downmix inside the input range, e.g. 0.8 and 0.4 become
                    // 0.6.
                    output[w++] = acc / numInputChannels;
                }
                return requiredOut;
            }

            // General C→O (C>O truncates, C<O zero-fills the extra channels)
            {
                int w = 0, r = 0;
                int common = Math.Min(numInputChannels, numOutputChannels);

                for (int f = 0; f < frames; f++)
                {
                    // copy the common channels...
                    for (int c = 0; c < common; c++)
                        output[w++] = input[r + c];

                    // ...and zero-fill the rest of the outputs (deterministic)
                    for (int oc = common; oc < numOutputChannels; oc++)
                        output[w++] = 0f;

                    // r moves by the full input frame width, so channels past the common count are
                    // skipped.
                    r += numInputChannels;
                }
                return requiredOut;
            }
        }

        /// <summary>
        /// Calculates the current volume of the supplied PCM data
        /// </summary>
        /// <param name="pcmData">the PCM data to calculate</param>
        /// <param name="rmsPct">the rms% required to display the volume as max. Lower numbers will trigger higher volumes easier.</param>
        /// <remarks>
        ///     Root-mean-square of the samples
        ///     For a 440 Hz sine at full scale, RMS ≈ 0.707
        /// </remarks>
        /// <returns>the volume in a range of 0.0f == silent to 1.0f == max volume</returns>
        public static float GetVolumePercentage(float[] pcmData, float rmsPct = 0.7f)
        {
            if (pcmData.Length == 0) return 0f;
            
            double sumSq = 0;
            for (var i = 0; i < pcmData.Length; ++i) 
                sumSq += pcmData[i] * pcmData[i];
        
            // RMS is divided by rmsPct and capped at 1, so with the default 0.7 a full-scale sine
            // (RMS about 0.707) already reads as 1.0.
            return Mathf.Clamp01((float)(Math.Sqrt(sumSq / pcmData.Length) / rmsPct));
        }

        public static float GetPeakVolumePercentage(float[] pcm)
        {
            var max = 0f;
            // Empty input leaves max at 0 and gives silence.
            for (var i = 0; i < pcm.Length; i++) max = Mathf.Max(max, Mathf.Abs(pcm[i]));
            return Mathf.Clamp01(max / 1);
        }

        /// <summary>
        /// the list of acceptable sample rates
        /// </summary>
        public static readonly List<ushort> SampleRates = new List<ushort>
        {
            44100, DefaultSampleRate
        };
    }
}
