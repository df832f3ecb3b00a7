/*
 * Serialises presets into a RIFF sfbk SoundFont made of an INFO list, one smpl chunk of 16-bit
 * PCM, and the pdta hydra tables. While it writes sample data, WriteSdta fills a shared list of
 * WrittenZone records, and the pdta pass reads that list for sample offsets, so sdta must be
 * written before pdta. Each Sf2Zone becomes its own preset zone and its own single-zone
 * instrument, whose generators end with a sample reference. Chunk writes a placeholder size and
 * seeks back to patch it, which is why the stream must be seekable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Veldetro.Core.Synths.Sf2
{
    public static class Sf2Writer
    {
        // Generator enumerators de interés:
        // 41: Instrument.
        // 43: KeyRange byte low/high.
        // 44: VelRange byte low/high.
        // 37: Sustain en centibels.
        // 54: LoopMode.
        // 58: RootKey base-0.
        // 51, 52, 48: offsets de ajuste.
        public const int MaxZones = 65534;

        public static void Write(Stream destination, IEnumerable<Sf2Preset> presets, IDictionary<string, string> info = null)
        {
            if (!destination.CanWrite || !destination.CanSeek) throw new ArgumentException("SF2 output must be writable and seekable", nameof(destination));
            var list = presets.ToList();
            // This is checked before anything is written, so that every bag index fits in a
            // ushort, including the terminal one at the zone count.
            if (list.Sum(p => p.Zones.Count) > MaxZones) throw new ArgumentException("SF2 has too many zones", nameof(presets));
            using var writer = new BinaryWriter(destination, Encoding.ASCII, true);
            Chunk(writer, "RIFF", () =>
            {
                Four(writer, "sfbk");
                Chunk(writer, "LIST", () => WriteInfo(writer, info));
                var zones = new List<WrittenZone>();
                Chunk(writer, "LIST", () => WriteSdta(writer, list, zones));
                Chunk(writer, "LIST", () => WritePdta(writer, list, zones));
            });
        }

        public static void Write(Stream destination, Sf2Preset preset, IDictionary<string, string> info = null)
            => Write(destination, new[] { preset }, info);

        private static void WriteInfo(BinaryWriter writer, IDictionary<string, string> info)
        {
            Four(writer, "INFO");
            Chunk(writer, "ifil", () => { writer.Write((ushort)2); writer.Write((ushort)4); });
            // The dictionary is copied, so adding the default INAM never changes the caller's
            // dictionary; ordinal ordering keeps the chunk order the same on every run.
            var values = info == null ? new Dictionary<string, string>() : new Dictionary<string, string>(info);
            if (!values.ContainsKey("INAM")) values["INAM"] = "Chordzy SoundFont";
            foreach (var item in values.OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                // Keys that are not four characters are skipped, and so are caller entries for
                // ifil and iver; ifil has already been written above.
                if (item.Key.Length != 4 || item.Key is "ifil" or "iver") continue;
                var text = Encoding.ASCII.GetBytes(item.Value);
                var limit = item.Key == "ICMT" ? 65536 : 256;
                if (text.Length + 1 > limit) throw new ArgumentException($"SF2 INFO {item.Key} is {text.Length + 1} bytes with its NUL; SF2 2.04 §5.1 limit exceeded", nameof(info));
                // Odd-length text gets one NUL and even-length text gets two, so the body is
                // always even: "Pad" gives 3+1 = 4 bytes and "Bass" gives 4+2 = 6, and Chunk adds
                // no pad byte.
                Chunk(writer, item.Key, () => { writer.Write(text); writer.Write(new byte[((text.Length & 1) == 0) ? 2 : 1]); });
            }
        }

        private static void WriteSdta(BinaryWriter writer, List<Sf2Preset> presets, List<WrittenZone> zones)
        {
            Four(writer, "sdta");
            Chunk(writer, "smpl", () =>
            {
                uint offset = 0;
                var stored = new Dictionary<object, (uint Start, uint Count)>();
                foreach (var preset in presets)
                {
                    foreach (var zone in preset.Zones)
                    {
                        // The sharing key is SampleKey if set, otherwise the Samples array or else
                        // the ReadSamples delegate itself, compared with the dictionary's default
                        // equality; zones with the same key store the PCM once.
                        var key = zone.SampleKey ?? zone.Samples ?? (object)zone.ReadSamples ?? throw new ArgumentException("Every written zone requires PCM Samples");
                        if (zone.SampleRate == 0) throw new ArgumentException("Empty sample or sample rate");
                        if (zone.KeyLow > zone.KeyHigh || zone.KeyHigh > 127 || zone.VelocityLow > zone.VelocityHigh || zone.VelocityHigh > 127) throw new ArgumentException("Invalid MIDI zone range");
                        if (zone.RootKey is < 0 or > 127) throw new ArgumentException("Invalid root key");
                        var exists = stored.TryGetValue(key, out var cached);
                        // ReadSamples is called only for the first zone with a given key; later
                        // zones take Start and Count from the cache and write no PCM.
                        short[] sample = exists ? null : (zone.Samples ?? zone.ReadSamples());
                        if (sample != null && sample.Length == 0) throw new ArgumentException("Empty sample or sample rate");
                        uint start = exists ? cached.Start : offset;
                        uint count = exists ? cached.Count : (uint)sample.Length;
                        var written = new WrittenZone { Zone = zone, Start = start, End = checked(start + count) };
                        // Loop points arrive relative to SampleStart and are moved to absolute
                        // smpl positions: with start 1046, SampleStart 100 and LoopStart 200, the
                        // written loop start is 1146. In other loop modes the loop covers the
                        // whole sample.
                        if (zone.LoopMode is 1 or 3)
                        {
                            // The loop must be non-empty and lie inside
                            // SampleStart..SampleStart+count; the ulong cast keeps the end test
                            // from wrapping.
                            if (zone.LoopStart < zone.SampleStart || zone.LoopEnd > (ulong)zone.SampleStart + count || zone.LoopStart >= zone.LoopEnd) throw new ArgumentException("Invalid sample loop");
                            written.LoopStart = checked(start + zone.LoopStart - zone.SampleStart);
                            written.LoopEnd = checked(start + zone.LoopEnd - zone.SampleStart);
                        }
                        else { written.LoopStart = written.Start; written.LoopEnd = written.End; }
                        if (sample != null)
                        {
                            foreach (var value in sample) writer.Write(value);
                            for (int i = 0; i < 46; i++) writer.Write((short)0); // post-sample zero padding
                            // The next sample begins after the 46 zero points: a first sample of
                            // 1000 points gets Start 0 and End 1000, and the next one starts at
                            // 1046.
                            offset = checked(written.End + 46);
                            stored[key] = new ValueTuple<uint, uint>(start, count);
                        }
                        zones.Add(written);
                    }
                }
                // This keeps smpl non-empty when there are no zones.
                if (zones.Count == 0) writer.Write((short)0);
            });
        }

        /// <summary>
        /// Absolute sample-point positions inside smpl for one zone; they are later copied into its
        /// shdr record.
        /// </summary>
        private sealed class WrittenZone
        {
            public Sf2Zone Zone;
            public uint Start, End, LoopStart, LoopEnd;
        }

        private static void WritePdta(BinaryWriter writer, List<Sf2Preset> presets, List<WrittenZone> zones)
        {
            Four(writer, "pdta");
            Chunk(writer, "phdr", () =>
            {
                ushort zoneIndex = 0;
                foreach (var p in presets)
                {
                    // Each preset's bag index is the running zone total, so a preset owns bags
                    // zoneIndex..zoneIndex+Count-1 in the zone order WriteSdta produced; EOP
                    // closes the list with the final total.
                    Name(writer, p.Name); writer.Write(p.Preset); writer.Write(p.Bank); writer.Write(zoneIndex); writer.Write(0u); writer.Write(0u); writer.Write(0u);
                    zoneIndex = checked((ushort)(zoneIndex + p.Zones.Count));
                }
                Name(writer, "EOP"); writer.Write((ushort)0); writer.Write((ushort)0); writer.Write(zoneIndex); writer.Write(0u); writer.Write(0u); writer.Write(0u);
            });
            Chunk(writer, "pbag", () =>
            {
                // There is one bag per zone plus a terminal bag; bag i points at pgen entry i and
                // has no modulators.
                for (int i = 0; i <= zones.Count; i++) { writer.Write((ushort)i); writer.Write((ushort)0); }
            });
            Chunk(writer, "pmod", () => writer.Write(new byte[10]));
            // Each preset zone holds a single Instrument generator that selects instrument i,
            // followed by the terminal zero record.
            Chunk(writer, "pgen", () => { for (int i = 0; i < zones.Count; i++) { writer.Write((ushort)41); writer.Write((ushort)i); } writer.Write(0u); });
            // One instrument per zone, named after its sample and owning instrument bag i; EOI
            // carries the final bag index.
            Chunk(writer, "inst", () => { for (int i = 0; i < zones.Count; i++) { Name(writer, zones[i].Zone.SampleName); writer.Write((ushort)i); } Name(writer, "EOI"); writer.Write((ushort)zones.Count); });
            // The generator lists are built before ibag because ibag needs their counts as running
            // offsets into igen.
            var generators = zones.Select((z, n) => Generators(z.Zone, (ushort)n)).ToList();
            if (generators.Sum(g => g.Count) > MaxZones) throw new ArgumentException("SF2 has too many generators");
            if (zones.Sum(z => z.Zone.Modulators.Count) > MaxZones) throw new ArgumentException("SF2 has too many modulators");
            Chunk(writer, "ibag", () =>
            {
                int gen = 0, mod = 0;
                // Each bag's indices are the totals of the zones before it: zones with 14 and 16
                // generators give bag starts 0 and 14 and a terminal 30.
                for (int i = 0; i < generators.Count; i++) { writer.Write((ushort)gen); writer.Write((ushort)mod); gen += generators[i].Count; mod += zones[i].Zone.Modulators.Count; }
                writer.Write((ushort)gen); writer.Write((ushort)mod);
            });
            Chunk(writer, "imod", () =>
            {
                foreach (var z in zones) foreach (var modulator in z.Zone.Modulators)
                    { writer.Write(modulator.Source); writer.Write(modulator.Destination); writer.Write(modulator.Amount); writer.Write(modulator.AmountSource); writer.Write(modulator.Transform); }
                writer.Write(new byte[10]);
            });
            Chunk(writer, "igen", () => { foreach (var g in generators) foreach (var item in g) { writer.Write(item.Key); writer.Write(item.Value); } writer.Write(0u); });
            Chunk(writer, "shdr", () =>
            {
                // Maps each zone object to the first header index it received, so a Linked partner
                // resolves to a single shdr entry.
                var links = new Dictionary<Sf2Zone, int>();
                for (int i = 0; i < zones.Count; i++) if (!links.ContainsKey(zones[i].Zone)) links[zones[i].Zone] = i;
                foreach (var written in zones)
                {
                    Name(writer, written.Zone.SampleName);
                    writer.Write(written.Start); writer.Write(written.End);
                    writer.Write(written.LoopStart); writer.Write(written.LoopEnd);
                    writer.Write(written.Zone.SampleRate);
                    // This is checked, so a PitchCorrection outside -128..127 throws instead of
                    // wrapping.
                    writer.Write((byte)written.Zone.RootKey); writer.Write(checked((sbyte)written.Zone.PitchCorrection));
                    var stereo = Stereo(written.Zone, links);
                    var link = stereo.SampleLink;
                    var type = stereo.Type;
                    writer.Write(link); writer.Write(type);
                }
                Name(writer, "EOS");
                // EOS terminal record: zero positions and rate, zero key and correction, link 0
                // and type 1.
                for (int i = 0; i < 5; i++) writer.Write(0u);
                writer.Write((byte)0);
                writer.Write((sbyte)0);
                writer.Write((ushort)0);
                writer.Write((ushort)1);
            });
        }

        private static (ushort SampleLink, ushort Type) Stereo(Sf2Zone zone, Dictionary<Sf2Zone, int> written)
        {
            ushort type = (ushort)(zone.SampleType & ~0x8000);
            // After the top bit is cleared, left (4) or right (2) is kept only when the partner
            // was written and has the opposite type. For example, a left zone at index 3 linked to
            // a right zone at index 4 writes link 4 and type 4, and the right zone writes link 3
            // and type 2. Every other case becomes mono, with link 0 and type 1.
            if (type is 2 or 4 && zone.Linked != null && written.TryGetValue(zone.Linked, out var link) && (zone.Linked.SampleType & ~0x8000) == (type == 2 ? 4 : 2))
                return ((ushort)link, type);
            return (0, 1);
        }

        private static List<KeyValuePair<ushort, short>> Generators(Sf2Zone zone, ushort sample)
        {
            // Works on a copy, so the zone's own Generators dictionary is left untouched.
            var values = new Dictionary<ushort, short>(zone.Generators);
            // This is checked, so a field that does not fit in a short throws OverflowException.
            void Put(ushort id, int value) => values[id] = checked((short)value);
            // These ids are removed from the caller's values; 43, 44 and 53 are then written from
            // the zone's own fields.
            foreach (ushort id in new ushort[] { 0, 1, 2, 3, 4, 12, 41, 43, 44, 45, 50, 53 }) values.Remove(id);
            // The low byte holds the lower bound and the high byte the upper: KeyLow 36 and
            // KeyHigh 48 give 36 | 48<<8 = 12324.
            Put(43, zone.KeyLow | zone.KeyHigh << 8);
            Put(44, zone.VelocityLow | zone.VelocityHigh << 8);
            Put(58, zone.RootKey); Put(51, zone.CoarseTune); Put(52, zone.FineTune);
            Put(54, zone.LoopMode); Put(48, zone.Attenuation);
            Put(33, zone.Delay); Put(34, zone.Attack); Put(35, zone.Hold); Put(36, zone.Decay); Put(37, zone.Sustain); Put(38, zone.Release);
            // KeyRange sorts first, VelRange second, and the rest by ascending id.
            var g = values.OrderBy(p => p.Key == 43 ? -2 : p.Key == 44 ? -1 : p.Key).ToList();
            g.Add(new KeyValuePair<ushort, short>(53, (short)sample)); // último de la zona
            return g;
        }

        /// <summary>
        /// Writes the name as ASCII, cut to 20 bytes and zero-padded to exactly 20; a null name
        /// writes all zeros.
        /// </summary>
        private static void Name(BinaryWriter writer, string name) { var b = Encoding.ASCII.GetBytes(name ?? ""); writer.Write(b, 0, Math.Min(20, b.Length)); writer.Write(new byte[20 - Math.Min(20, b.Length)]); }
        private static void Four(BinaryWriter writer, string name) => writer.Write(Encoding.ASCII.GetBytes(name));
        private static void Chunk(BinaryWriter writer, string id, Action write)
        {
            Four(writer, id);
            long sizeAt = writer.BaseStream.Position; writer.Write(0u);
            long start = writer.BaseStream.Position;
            write();
            long end = writer.BaseStream.Position;
            // Seeks back to patch the size and then returns to the end. The size excludes the pad
            // byte, so a 5-byte body is recorded as 5 and followed by one zero byte. Because sizes
            // come from stream positions, an inner chunk's pad byte counts toward the outer
            // chunk's size.
            writer.BaseStream.Position = sizeAt;
            writer.Write(checked((uint)(end - start)));
            writer.BaseStream.Position = end;
            if (((end - start) & 1) == 1) writer.Write((byte)0);
        }
    }
}
