/*
 * Parses an in-memory RIFF/WAVE image into 16-bit samples and writes mono 16-bit images back. Read
 * walks the chunks, lets ReadFormat validate and record the format, and then hands the data span
 * to Decode, which converts each sample and reduces 24-bit and float input to 16 bits through
 * Dither and its Next generator. Format and layout problems are reported as WavFormatException
 * naming the chunk concerned.
 */
using System;
using System.IO;
using System.Text;

namespace Veldetro.Core.Synths.Sf2
{
    /// <summary>RIFF/WAVE decoder for the WAV slot.</summary>
    public sealed class WavFile
    {
        // PCM 8/16/24-bit and IEEE float32. Rates are bounded to 8 kHz–96 kHz;
        // a file is rejected if it exceeds MaxSeconds so a slot is bounded to a
        // few seconds of sample instead of arbitrary memory.
        public const int MinRate = 8000, MaxRate = 96000;
        public const double MaxSeconds = 60.0;
        public const string TooLong = "longer than 60 seconds";
        private const ushort FormatPcm = 0x0001, FormatFloat = 0x0003, FormatExtensible = 0xFFFE;
        /// <summary>
        /// Stereo samples are interleaved left/right; the array stays empty until Read sets it.
        /// </summary>
        public short[] Samples { get; private set; } = Array.Empty<short>();
        public int SampleRate { get; private set; }
        public int Channels { get; private set; }
        public int BitsPerSample { get; private set; }
        public bool IsFloat { get; private set; }
        public int FrameCount => Channels == 0 ? 0 : Samples.Length / Channels;
        public double DurationSeconds => SampleRate == 0 ? 0 : FrameCount / (double)SampleRate;

        /// <summary>
        /// Averages each left/right pair with an arithmetic shift, so (-3 + 0) &gt;&gt; 1 gives -2;
        /// for mono the Samples array itself is returned.
        /// </summary>
        public short[] ToMono()
        {
            if (Channels == 1) return Samples;
            var result = new short[FrameCount];
            for (int i = 0; i < result.Length; i++) result[i] = (short)((Samples[i * 2] + Samples[i * 2 + 1]) >> 1);
            return result;
        }

        public static WavFile Read(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 12 || Four(bytes, 0) != "RIFF" || Four(bytes, 8) != "WAVE") throw new WavFormatException("RIFF", "not a RIFF/WAVE file");
            // The RIFF size may claim more than the buffer holds, so the walk stops at whichever
            // end comes first.
            long riffEnd = Math.Min(bytes.Length, 8 + U32(bytes, 4));
            var file = new WavFile();
            bool formatSeen = false;
            long dataAt = -1, dataSize = 0;
            for (long at = 12; at + 8 <= riffEnd; )
            {
                string id = Four(bytes, (int)at);
                long size = U32(bytes, (int)at + 4);
                long content = at + 8;
                // A data chunk may run past the buffer and is clamped to the bytes present, and
                // the last data chunk wins; any other chunk must fit whole.
                if (id == "data") { dataAt = content; dataSize = Math.Min(size, bytes.Length - content); }
                else
                {
                    if (content + size > bytes.Length) throw new WavFormatException(id, "truncated chunk");
                    // fmt may come after data, since decoding waits until the walk has finished.
                    if (id == "fmt ") { ReadFormat(file, bytes, (int)content, size); formatSeen = true; }
                }
                // Chunks are word-aligned, so an odd size skips one pad byte.
                at = content + size + (size & 1);
            }
            if (!formatSeen) throw new WavFormatException("fmt ", "missing format chunk");
            if (dataAt < 0) throw new WavFormatException("data", "missing data chunk");
            // Trailing partial frames are dropped: 1001 bytes of 16-bit stereo give 1001 / 4 = 250
            // frames, or 500 samples.
            long frames = dataSize / (file.Channels * (file.BitsPerSample / 8));
            if (frames == 0) throw new WavFormatException("data", "no samples");
            // The length limit is checked before any sample is decoded.
            if (frames / (double)file.SampleRate > MaxSeconds) throw new WavFormatException("data", TooLong);
            file.Samples = Decode(file, bytes, (int)dataAt, (int)(frames * file.Channels));
            return file;
        }

        // Writer for the WAV slot round trip: canonical 44-byte PCM16 output.
        public static byte[] WriteMono16(short[] samples, int sampleRate)
        {
            // The output is a 44-byte header plus the data: 100 samples at 44100 Hz give 200 data
            // bytes, a RIFF size of 236, and 244 bytes in total.
            if (samples == null) throw new ArgumentNullException(nameof(samples));
            if (sampleRate < MinRate || sampleRate > MaxRate) throw new WavFormatException("fmt ", "sample rate out of range");
            int dataBytes = samples.Length * 2;
            using var stream = new MemoryStream(44 + dataBytes);
            using (var writer = new BinaryWriter(stream, Encoding.ASCII, true))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write((uint)(36 + dataBytes));
                writer.Write(Encoding.ASCII.GetBytes("WAVE"));
                writer.Write(Encoding.ASCII.GetBytes("fmt "));
                writer.Write((uint)16);
                writer.Write((ushort)1);
                writer.Write((ushort)1);
                writer.Write((uint)sampleRate);
                // Byte rate and block align describe one channel of two bytes per frame.
                writer.Write((uint)(sampleRate * 2));
                writer.Write((ushort)2);
                writer.Write((ushort)16);
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write((uint)dataBytes);
                foreach (short sample in samples) writer.Write(sample);
            }
            return stream.ToArray();
        }

        private static void ReadFormat(WavFile file, byte[] bytes, int at, long size)
        {
            if (size < 16) throw new WavFormatException("fmt ", "format chunk too short");
            ushort format = U16(bytes, at);
            int channels = U16(bytes, at + 2);
            long rate = U32(bytes, at + 4);
            int bits = U16(bytes, at + 14);
            // For the extensible format, the real format tag is read from the subformat at offset
            // 24.
            if (format == FormatExtensible)
            {
                if (size < 40) throw new WavFormatException("fmt ", "extensible format chunk too short");
                format = U16(bytes, at + 24);
            }
            // Accepted encodings are integer PCM at 8, 16 or 24 bits, and 32-bit float.
            bool pcm = format == FormatPcm && bits is 8 or 16 or 24;
            bool ieee = format == FormatFloat && bits == 32;
            if (!pcm && !ieee) throw new WavFormatException("fmt ", "unsupported encoding");
            if (channels is < 1 or > 2) throw new WavFormatException("fmt ", "only mono or stereo");
            if (rate is < MinRate or > MaxRate) throw new WavFormatException("fmt ", "sample rate out of range");
            file.Channels = channels; file.SampleRate = (int)rate; file.BitsPerSample = bits; file.IsFloat = ieee;
        }

        private static short[] Decode(WavFile file, byte[] bytes, int at, int count)
        {
            var result = new short[count];
            // The seed restarts on every call, so the dither depends only on each sample's
            // position.
            uint seed = 0x9E3779B9;
            int width = file.BitsPerSample / 8;
            for (int i = 0; i < count; i++)
            {
                int data = at + i * width;
                // 8-bit samples are unsigned: 0 maps to -32768, 128 to 0, and 255 to 32512.
                if (width == 1) result[i] = (short)((bytes[data] - 128) << 8);
                else if (width == 2) result[i] = (short)(bytes[data] | bytes[data + 1] << 8);
                else if (width == 3)
                {
                    // Casting the top byte to sbyte sign-extends the 24-bit value, and dividing by
                    // 256 scales it to the 16-bit range before dithering.
                    int value = bytes[data] | bytes[data + 1] << 8 | (sbyte)bytes[data + 2] << 16;
                    result[i] = Dither(value / 256.0, ref seed);
                }
                else
                {
                    float value = BitConverter.ToSingle(bytes, data);
                    // Float full scale ±1.0 maps to ±32767; NaN becomes silence, and Dither clamps
                    // out-of-range values.
                    result[i] = Dither(float.IsNaN(value) ? 0 : value * 32767.0, ref seed);
                }
            }
            return result;
        }

        // Dither to 16 bits with a PRNG started from a fixed seed, so the same
        // file reduces bit-identical in every client.
        private static short Dither(double value, ref uint seed)
        {
            // The difference of two uniform [0,1) values gives noise in (-1,1), peaked at 0, which
            // is added before rounding; the result is clamped to the short range.
            double result = Math.Round(value + Next(ref seed) - Next(ref seed));
            return result > short.MaxValue ? short.MaxValue : result < short.MinValue ? short.MinValue : (short)result;
        }

        /// <summary>
        /// One xorshift step on the shared seed, scaled to [0,1).
        /// </summary>
        private static double Next(ref uint seed)
        {
            seed ^= seed << 13;
            seed ^= seed >> 17;
            seed ^= seed << 5;
            return seed / 4294967296.0;
        }
        /// <summary>
        /// Past the end of the buffer no id is read, so no chunk name can match.
        /// </summary>
        private static string Four(byte[] bytes, int at) => at + 4 <= bytes.Length ? Encoding.ASCII.GetString(bytes, at, 4) : "";
        private static ushort U16(byte[] bytes, int at) => (ushort)(bytes[at] | bytes[at + 1] << 8);
        /// <summary>
        /// Reads little-endian; a read past the end gives 0 instead of throwing.
        /// </summary>
        private static long U32(byte[] bytes, int at) => (uint)(at + 4 > bytes.Length ? 0 : bytes[at] | bytes[at + 1] << 8 | bytes[at + 2] << 16 | bytes[at + 3] << 24);
    }

    public sealed class WavFormatException : IOException
    {
        public string Chunk { get; }
        public string Detail { get; }
        /// <summary>
        /// Chunk names the failing chunk and Detail holds the bare reason; the message combines
        /// both.
        /// </summary>
        public WavFormatException(string chunk, string message) : base($"WAV {chunk}: {message}") { Chunk = chunk; Detail = message; }
    }
}
