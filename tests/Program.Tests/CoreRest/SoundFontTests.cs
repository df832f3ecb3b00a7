/*
 * Round-trips SoundFont 2 banks through Sf2Writer and Sf2File. A written preset must read back
 * with its info, zones and samples. A generator list patched by hand checks how a preset-level
 * offset combines with a generator's default. A zone with no samples must be refused when writing.
 */
using System;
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
            // The ramp runs from -3200 to 3100 in steps of 100, so it has 64 samples and the loop
            // from 8 to 56 lies inside it.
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
            // Each zone is picked by its low key, so the test does not depend on the order in
            // which the zones read back.
            var low = read.Zones.Single(z => z.KeyLow == 0);
            Assert.Equal(59, low.KeyHigh);
            Assert.Equal(48, low.RootKey);
            Assert.Equal(-1200, low.Attack);
            Assert.Equal(1, low.LoopMode);
            Assert.Equal(pcm, file.ReadSample(low));
            // Keys 0–59 and 60–127 together cover all 128 keys, so the set shows the two zones
            // leave no gap.
            Assert.Equal(Enumerable.Range(0, 128).ToHashSet(), read.KeyCoverage());
        }

        [Fact]
        public void PresetOffsetAddsToTheGeneratorDefaultWhenTheInstrumentLeavesItUnset()
        {
            var pcm = Enumerable.Range(0, 64).Select(i => (short)(i * 100 - 3200)).ToArray();
            var preset = new Sf2Preset { Name = "Dark Piano", Bank = 0, Preset = 0 };
            preset.Zones.Add(new Sf2Zone { KeyLow = 0, KeyHigh = 127, RootKey = 60, Samples = pcm, SampleName = "one" });
            preset.Zones.Add(new Sf2Zone { KeyLow = 0, KeyHigh = 127, RootKey = 60, Samples = pcm, SampleName = "two" });
            var stream = new MemoryStream();
            Sf2Writer.Write(stream, preset);
            var bytes = stream.ToArray();

            // The first preset zone gets a filter cutoff offset of -2000 cents before its instrument,
            // and the second becomes an empty global zone.
            var pgen = Find(bytes, "pgen") + 8;
            // Each pgen record is a generator number and a 16-bit amount. This writes
            // initialFilterFc (8) at -2000, then instrument (41) at index 0.
            new[] { (ushort)8, unchecked((ushort)(short)-2000), (ushort)41, (ushort)0 }.Select(BitConverter.GetBytes).SelectMany(b => b).ToArray().CopyTo(bytes, pgen);
            // Each pbag record is a generator index and a modulator index. Offset +4 is the second
            // record's generator index, set to 2, so the first zone owns generator records 0 and
            // 1.
            BitConverter.GetBytes((ushort)2).CopyTo(bytes, Find(bytes, "pbag") + 8 + 4);

            var zone = Assert.Single(Assert.Single(Sf2File.Read(new MemoryStream(bytes)).Presets).Zones);
            // Per SoundFont 2, initialFilterFc defaults to 13500 cents, and the preset offset adds
            // to it: 13500 - 2000 = 11500.
            Assert.Equal(11500, zone.Generators[8]);
        }

        /// <summary>
        /// Gives the position of the first match of the four-letter chunk id. The chunk's data
        /// starts 8 bytes later, after the id and a 4-byte size.
        /// </summary>
        private static int Find(byte[] bytes, string id) => bytes.AsSpan().IndexOf(System.Text.Encoding.ASCII.GetBytes(id));

        [Fact]
        public void ZoneWithoutSamplesIsRefused()
        {
            var preset = new Sf2Preset();
            // The zone leaves Samples unset, and Write must reject it with ArgumentException.
            preset.Zones.Add(new Sf2Zone());
            Assert.Throws<System.ArgumentException>(() => Sf2Writer.Write(new MemoryStream(), preset));
        }
    }
}
