/*
 * Writes an Sf2 preset to memory and reads it back through Sf2File, then maps it with
 * WebAudioFontMapper.MapPcm. Checks the pitch, sample rate, loop and velocity layers of the mapped
 * zones and the start of the emitted script.
 */
using System;
using System.IO;
using System.Linq;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths.Sf2;
using Veldetro.Core.Synths.WebAudioFont;
using Xunit;

namespace Program.Tests.CoreRest
{
    public class WebAudioFontMapperTests
    {
        [Fact]
        public void PcmZonesKeepPitchLoopAndOnlyDistinctLayers()
        {
            // 100 sixteen-bit samples, which come out as 200 bytes.
            var pcm = Enumerable.Range(0, 100).Select(i => (short)(i * 10)).ToArray();
            var preset = new Sf2Preset { Name = "Keys", Preset = 0 };
            // A soft layer for velocity 0 to 63 at 44100 Hz, looped from 20 to 80, and a loud
            // layer for 64 to 127 at 22050 Hz with no loop.
            preset.Zones.Add(new Sf2Zone { KeyLow = 0, KeyHigh = 127, VelocityHigh = 63, RootKey = 60, FineTune = 10, Samples = pcm, SampleRate = 44100, LoopMode = 1, LoopStart = 20, LoopEnd = 80 });
            preset.Zones.Add(new Sf2Zone { KeyLow = 0, KeyHigh = 127, VelocityLow = 64, RootKey = 60, Samples = pcm, SampleRate = 22050 });
            var stream = new MemoryStream();
            Sf2Writer.Write(stream, preset);
            stream.Position = 0;
            var file = Sf2File.Read(stream);

            var mapped = WebAudioFontMapper.MapPcm(file, file.Presets[0], InstrumentCategory.Piano);

            Assert.Equal(2, mapped.Zones.Count);
            var soft = mapped.Zones.Single(z => z.VelocityLow == 0);
            // Root key 60 times 100 cents minus the fine tune of 10 gives 5990.
            Assert.Equal(5990, soft.OriginalPitch);
            Assert.Equal(22050u, soft.SampleRate);
            // The soft layer comes out at 22050 Hz with its loop points scaled by 22050/44100: 20
            // becomes 10 and 80 becomes 40.
            Assert.Equal(10u, soft.LoopStart);
            Assert.Equal(40u, soft.LoopEnd);
            Assert.Equal(64, mapped.Zones.Single(z => z.VelocityHigh == 127).VelocityLow);
            // The base64 sample decodes to 2 bytes for each of the 100 samples.
            Assert.Equal(200, Convert.FromBase64String(mapped.Zones.Single(z => z.VelocityLow == 64).Sample).Length);
            Assert.StartsWith("var tone={\"zones\":[", mapped.Emit("tone"));
        }
    }
}
