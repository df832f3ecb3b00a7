using System.IO;
using System.Linq;
using Veldetro.Core.Synths.Sf2;
using Xunit;

namespace Program.Tests.CoreRest
{
    public class SoundFontTests
    {
        [Fact]
        public void WrittenBankReadsBackWithItsZonesAndSamples()
        {
            // Samples run from -3200 up to 3100 in steps of 100, so negative values also have to
            // survive the write and read.
            var pcm = Enumerable.Range(0, 64).Select(i => (short)(i * 100 - 3200)).ToArray();
            var preset = new Sf2Preset { Name = "Test Piano", Bank = 0, Preset = 3 };
            preset.Zones.Add(new Sf2Zone { KeyLow = 0, KeyHigh = 59, RootKey = 48, Samples = pcm, SampleName = "low", Attack = -1200, LoopMode = 1, LoopStart = 8, LoopEnd = 56 });
            preset.Zones.Add(new Sf2Zone { KeyLow = 60, KeyHigh = 127, RootKey = 72, Samples = pcm, SampleName = "high" });

            var stream = new MemoryStream();
            Sf2Writer.Write(stream, preset, new System.Collections.Generic.Dictionary<string, string> { ["INAM"] = "Round trip" });
            stream.Position = 0;
            var file = Sf2File.Read(stream);

            Assert.Equal("Round trip", file.Info["INAM"]);
            var read = Assert.Single(file.Presets);
            Assert.Equal("Test Piano", read.Name);
            Assert.Equal(3, read.Preset);
            Assert.Equal(2, read.Zones.Count);
            var low = read.Zones.Single(z => z.KeyLow == 0);
            Assert.Equal(59, low.KeyHigh);
            Assert.Equal(48, low.RootKey);
            Assert.Equal(-1200, low.Attack);
            Assert.Equal(1, low.LoopMode);
            Assert.Equal(pcm, file.ReadSample(low));
            // The zones 0–59 and 60–127 meet without a gap, so together they cover all 128 MIDI
            // keys.
            Assert.Equal(Enumerable.Range(0, 128).ToHashSet(), read.KeyCoverage());
        }

        [Fact]
        public void ZoneWithoutSamplesIsRefused()
        {
            var preset = new Sf2Preset();
            preset.Zones.Add(new Sf2Zone());
            // A zone with no samples has nothing to write, and Write throws before producing a
            // file.
            Assert.Throws<System.ArgumentException>(() => Sf2Writer.Write(new MemoryStream(), preset));
        }
    }
}
