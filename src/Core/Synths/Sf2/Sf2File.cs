/*
 * Parses a SoundFont bank from a seekable RIFF stream into presets whose zones already combine
 * preset and instrument settings, and later reads one zone's 16-bit PCM on demand. Read walks the
 * top-level chunks, ReadList handles the INFO, sdta and pdta lists, and ReadTable fills a Tables
 * object with raw records. Resolve then checks the cross-table indices and, for each preset,
 * follows each preset zone into the zones of the instrument it names, building Sf2Zone objects
 * through MakeZone. Sample data is not loaded here: only its byte offset and length are kept along
 * with the stream, so ReadSample needs that stream still open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Veldetro.Core.Synths.Sf2
{
    public sealed class Sf2File
    {
        /// <summary>
        /// Kept after Read returns so ReadSample can seek into it; both readers pass leaveOpen, so
        /// Read never disposes the caller's stream.
        /// </summary>
        private Stream _source;
        /// <summary>
        /// Byte position of the smpl payload; sample frame n starts at this offset plus 2n.
        /// </summary>
        private long _samplesOffset;
        /// <summary>
        /// Byte length of the smpl payload, even once Read succeeds; zero means no smpl chunk was
        /// found, which Read rejects.
        /// </summary>
        private uint _samplesLength;
        /// <summary>
        /// Raw sample headers including the final terminal record, which the index checks exclude
        /// through Count - 1.
        /// </summary>
        private List<Sample> _sampleHeaders = new();

        public Dictionary<string, string> Info { get; } = new();
        public List<Sf2Preset> Presets { get; } = new();

        /// <summary>
        /// Bounds are checked before reads so truncated input surfaces as Sf2FormatException;
        /// non-LIST chunks and unknown list types are skipped by seeking to their padded end.
        /// </summary>
        public static Sf2File Read(Stream source)
        {
            if (source == null || !source.CanRead || !source.CanSeek) throw new Sf2FormatException("RIFF", "a readable, seekable stream is required");
            var file = new Sf2File { _source = source };
            using var reader = new BinaryReader(source, Encoding.ASCII, leaveOpen: true);
            // Checks that the 12-byte RIFF header fits inside the stream before reading it.
            Require(source, source.Position + 12, "RIFF"); if (Four(reader) != "RIFF") throw new Sf2FormatException("RIFF", "missing RIFF header");
            // end marks where the RIFF form stops, and the declared length must fit inside the
            // actual stream.
            var length = reader.ReadUInt32(); var end = source.Position + length; Require(source, end, "RIFF");
            if (length < 4 || Four(reader) != "sfbk") throw new Sf2FormatException("RIFF", "not a SoundFont bank");
            var tables = new Tables();
            while (source.Position < end)
            {
                // Guarantees a full 8-byte chunk header remains before the form end.
                RequireBound(source, end, 8, "RIFF"); var id = Four(reader); var size = reader.ReadUInt32(); var payload = source.Position + size;
                if (payload > end) throw new Sf2FormatException(id, "truncated chunk");
                if (id == "LIST") { if (size < 4) throw new Sf2FormatException(id, "missing list type"); ReadList(file, tables, reader, Four(reader), payload); }
                // Chunks are padded to even sizes, so a 5-byte chunk whose payload starts at 100
                // resumes at 106; this seek also skips anything the list reader left unread.
                source.Position = payload + (size & 1u);
                if (source.Position > end) throw new Sf2FormatException(id, "missing chunk padding");
            }
            foreach (var table in new[] { "phdr", "pbag", "pmod", "pgen", "inst", "ibag", "imod", "igen", "shdr" })
                if (!tables.Seen.Contains(table)) throw new Sf2FormatException(table, "missing required table");
            // A bank with all tables but no smpl chunk is still rejected here.
            if (file._samplesLength == 0) throw new Sf2FormatException("smpl", "missing sample data");
            // The raw headers are kept for SampleHeader after the Tables object is discarded.
            file._sampleHeaders = tables.Samples; Resolve(file, tables); return file;
        }

        /// <summary>
        /// Shared record for phdr and inst; Preset and Bank stay zero for instruments, and Bag is
        /// the index of the record's first zone.
        /// </summary>
        private sealed class Header { public ushort Preset, Bank, Bag; public string Name = ""; }
        /// <summary>
        /// One shdr record; its addresses count 16-bit frames within the smpl chunk, which is why
        /// ValidateSample compares them with half the byte length.
        /// </summary>
        private sealed class Sample { public uint Start, End, LoopStart, LoopEnd, Rate; public byte Pitch; public sbyte Correction; public ushort Link, Type; public string Name = ""; }
        /// <summary>
        /// Raw pdta records in file order, each list keeping its terminal record; Seen tracks which
        /// pdta ids appeared so duplicate and missing tables can be reported.
        /// </summary>
        private sealed class Tables
        {
            public List<Header> Presets = new(), Instruments = new();
            /// <summary>
            /// PBags and IBags hold each bag's first generator index, and PModulators and
            /// IModulators its first modulator index, parallel by bag.
            /// </summary>
            public List<ushort> PBags = new(), IBags = new(), PModulators = new(), IModulators = new();
            public List<Sf2Modulator> PMods = new(), IMods = new();
            public List<KeyValuePair<ushort, short>> PGenerators = new(), IGenerators = new();
            public List<Sample> Samples = new();
            public HashSet<string> Seen = new();
        }

        /// <summary>
        /// Reads the sub-chunks of one LIST up to end; ifil and iver in INFO, and any chunk the
        /// branches below do not match, are passed over by the seek at the bottom of the loop.
        /// </summary>
        private static void ReadList(Sf2File file, Tables tables, BinaryReader reader, string type, long end)
        {
            var stream = reader.BaseStream;
            while (stream.Position < end)
            {
                RequireBound(stream, end, 8, type); var id = Four(reader); var size = reader.ReadUInt32(); var payload = stream.Position + size;
                if (payload > end) throw new Sf2FormatException(id, "truncated chunk");
                if (type == "INFO" && id != "ifil" && id != "iver")
                {
                    // Caps the size before the int cast and allocation; trailing NUL padding is
                    // trimmed, and a repeated id overwrites the earlier entry.
                    if (size > 1_048_576) throw new Sf2FormatException(id, "INFO string exceeds 1 MiB");
                    file.Info[id] = Encoding.ASCII.GetString(reader.ReadBytes((int)size)).TrimEnd('\0');
                }
                else if (type == "sdta" && id == "smpl") { if ((size & 1) != 0) throw new Sf2FormatException(id, "odd 16-bit PCM length"); file._samplesOffset = stream.Position; file._samplesLength = size; }
                else if (type == "pdta") { if (!tables.Seen.Add(id)) throw new Sf2FormatException(id, "duplicate table"); ReadTable(tables, reader, id, size); }
                // Resyncs to the padded end whatever the branch consumed; smpl, for one, is only
                // located here and never read.
                stream.Position = payload + (size & 1u);
                if (stream.Position > end) throw new Sf2FormatException(id, "missing chunk padding");
            }
        }

        /// <summary>
        /// Decodes a pdta chunk as fixed-size records; unknown ids get size 0 and are ignored,
        /// although Seen has already counted them.
        /// </summary>
        private static void ReadTable(Tables tables, BinaryReader reader, string id, uint length)
        {
            // Each size is a 20-byte name plus fixed fields: phdr has three ushorts and three
            // uints (18), inst one ushort (2), shdr five uints, two bytes and two ushorts (26).
            const int phdrSize = 20 + 18, instSize = 20 + 2, shdrSize = 20 + 26;
            int record = id switch { "phdr" => phdrSize, "inst" => instSize, "shdr" => shdrSize, "pmod" or "imod" => 10, "pbag" or "ibag" or "pgen" or "igen" => 4, _ => 0 };
            if (record == 0) return;
            // An empty table or one ending in a partial record is rejected, such as a 45-byte
            // pbag, which is not a multiple of 4.
            if (length == 0 || length % record != 0) throw new Sf2FormatException(id, "invalid record length");
            for (uint pos = 0; pos < length; pos += (uint)record)
            {
                if (id == "phdr" || id == "inst")
                {
                    var r = new Header { Name = Name(reader) }; if (id == "phdr") { r.Preset = reader.ReadUInt16(); r.Bank = reader.ReadUInt16(); } r.Bag = reader.ReadUInt16();
                    // The three trailing phdr uints are read only to stay aligned on the next
                    // record.
                    if (id == "phdr") { reader.ReadUInt32(); reader.ReadUInt32(); reader.ReadUInt32(); tables.Presets.Add(r); } else tables.Instruments.Add(r);
                }
                else if (id == "pbag" || id == "ibag") { (id == "pbag" ? tables.PBags : tables.IBags).Add(reader.ReadUInt16()); (id == "pbag" ? tables.PModulators : tables.IModulators).Add(reader.ReadUInt16()); }
                else if (id == "pgen" || id == "igen") (id == "pgen" ? tables.PGenerators : tables.IGenerators).Add(new(reader.ReadUInt16(), reader.ReadInt16()));
                else if (id == "shdr") tables.Samples.Add(new Sample { Name = Name(reader), Start = reader.ReadUInt32(), End = reader.ReadUInt32(), LoopStart = reader.ReadUInt32(), LoopEnd = reader.ReadUInt32(), Rate = reader.ReadUInt32(), Pitch = reader.ReadByte(), Correction = reader.ReadSByte(), Link = reader.ReadUInt16(), Type = reader.ReadUInt16() });
                else (id == "pmod" ? tables.PMods : tables.IMods).Add(new Sf2Modulator { Source = reader.ReadUInt16(), Destination = reader.ReadUInt16(), Amount = reader.ReadInt16(), AmountSource = reader.ReadUInt16(), Transform = reader.ReadUInt16() });
            }
        }

        /// <summary>
        /// Preset p's zones are bags Presets[p].Bag up to Presets[p + 1].Bag, so the last header
        /// only bounds the one before it and never becomes a preset. A bag without an Instrument
        /// generator, or inside an instrument without a SampleId, becomes the global zone whose
        /// generators and modulators later zones inherit.
        /// </summary>
        private static void Resolve(Sf2File file, Tables tables)
        {
            // Validation runs first so that every bag and generator index is in range and
            // nondecreasing, which keeps the bags[b + 1] lookups in Bag and Mods from overrunning.
            ValidateHeaders(tables.Presets, tables.PBags, "phdr"); ValidateHeaders(tables.Instruments, tables.IBags, "inst");
            ValidateBags(tables.PBags, tables.PGenerators, "pbag"); ValidateBags(tables.IBags, tables.IGenerators, "ibag"); ValidateIndices(tables.PModulators, tables.PMods.Count, "pbag"); ValidateIndices(tables.IModulators, tables.IMods.Count, "ibag");
            // Shared empty default for global modulators; it is never changed because
            // Sf2Modulator.Resolve merges clones.
            var rootModulators = new List<Sf2Modulator>();
            for (var p = 0; p < tables.Presets.Count - 1; p++)
            {
                var header = tables.Presets[p]; var preset = new Sf2Preset { Name = header.Name, Bank = header.Bank, Preset = header.Preset };
                var globalPreset = new Dictionary<ushort, short>(); var globalPresetMods = rootModulators;
                for (var b = header.Bag; b < tables.Presets[p + 1].Bag; b++)
                {
                    var presetGenerators = Bag(b, tables.PBags, tables.PGenerators); var presetModulators = Mods(b, tables.PModulators, tables.PMods);
                    if (!presetGenerators.ContainsKey((ushort)Gen.Instrument)) { globalPreset = presetGenerators; globalPresetMods = presetModulators; continue; }
                    var effectivePreset = Override(globalPreset, presetGenerators); var instrumentIndex = (ushort)effectivePreset[(ushort)Gen.Instrument];
                    // Comparing against Count - 1 keeps the terminal instrument out and leaves
                    // instrumentIndex + 1 valid for the bag bound below.
                    if (instrumentIndex >= tables.Instruments.Count - 1) throw new Sf2FormatException("pgen", "instrument index out of range");
                    var instrument = tables.Instruments[instrumentIndex]; var globalInst = new Dictionary<ushort, short>(); var globalInstMods = rootModulators;
                    for (var ib = instrument.Bag; ib < tables.Instruments[instrumentIndex + 1].Bag; ib++)
                    {
                        var instGenerators = Bag(ib, tables.IBags, tables.IGenerators); var instModulators = Mods(ib, tables.IModulators, tables.IMods);
                        if (!instGenerators.ContainsKey((ushort)Gen.SampleId)) { globalInst = instGenerators; globalInstMods = instModulators; continue; }
                        var effective = Override(globalInst, instGenerators); var sampleIndex = (ushort)effective[(ushort)Gen.SampleId];
                        // As with instruments, the terminal sample header cannot be chosen.
                        if (sampleIndex >= tables.Samples.Count - 1) throw new Sf2FormatException("igen", "sample index out of range");
                        var sampleHeader = tables.Samples[sampleIndex]; var zone = MakeZone(effectivePreset, effective, sampleHeader); zone.SampleIndex = sampleIndex;
                        zone.Modulators = Sf2Modulator.Resolve(globalInstMods, instModulators, globalPresetMods, presetModulators);
                        // Zones whose preset and instrument ranges do not overlap, such as preset
                        // keys 0-40 with instrument keys 60-80, end with low above high and are
                        // dropped.
                        if (zone.KeyLow > zone.KeyHigh || zone.VelocityLow > zone.VelocityHigh) continue;
                        // Looping modes 1 and 3 with a loop outside the adjusted sample bounds
                        // fall back to mode 0 rather than failing, so ValidateSample's loop check
                        // passes; bad sample start, end or rate still throw.
                        if ((zone.LoopMode == 1 || zone.LoopMode == 3) && !LoopInsideSample(zone)) zone.LoopMode = 0;
                        ValidateSample(file, zone); preset.Zones.Add(zone);
                    }
                }
                file.Presets.Add(preset);
            }
        }

        /// <summary>
        /// Combines one effective preset zone with one effective instrument zone: additive values
        /// are the instrument value or its fallback plus the preset value, key and velocity ranges
        /// intersect, and root key and loop mode come from the instrument alone.
        /// </summary>
        private static Sf2Zone MakeZone(Dictionary<ushort, short> pg, Dictionary<ushort, short> ig, Sample sample)
        {
            // Applies a signed offset to a header address; a result below zero or beyond uint
            // range throws instead of wrapping.
            uint Position(uint original, long offset) { var p = original + offset; if (p < 0 || p > uint.MaxValue) throw new Sf2FormatException("igen", "sample address out of range"); return (uint)p; }
            int Sum(ushort id, int fallback = 0) => Get(ig, id, fallback) + Get(pg, id, 0);
            // Coarse offsets count 32768 frames, so fine 10 with coarse 2 moves an address by
            // 65546.
            long Offset(ushort fine, ushort coarse) => Sum(fine, 0) + 32768L * Sum(coarse, 0);
            // The -1 fallback marks an unset OverridingRootKey, in which case the sample's own
            // pitch becomes the root key.
            var (kl, kh) = Range(pg, ig, (ushort)Gen.KeyRange); var (vl, vh) = Range(pg, ig, (ushort)Gen.VelocityRange); var root = Get(ig, (ushort)Gen.OverridingRootKey, -1);
            var zone = new Sf2Zone { KeyLow = (byte)kl, KeyHigh = (byte)kh, VelocityLow = (byte)vl, VelocityHigh = (byte)vh, RootKey = root >= 0 ? root : sample.Pitch, CoarseTune = Sum((ushort)Gen.CoarseTune, 0), FineTune = Sum((ushort)Gen.FineTune, 0), PitchCorrection = sample.Correction, LoopMode = Get(ig, (ushort)Gen.SampleModes) & 3, Attenuation = Sum((ushort)Gen.Attenuation, 0), Delay = Sum((ushort)Gen.DelayVolEnv, -12000), Attack = Sum((ushort)Gen.AttackVolEnv, -12000), Hold = Sum((ushort)Gen.HoldVolEnv, -12000), Decay = Sum((ushort)Gen.DecayVolEnv, -12000), Sustain = Sum((ushort)Gen.SustainVolEnv, 0), Release = Sum((ushort)Gen.ReleaseVolEnv, -12000), SampleStart = Position(sample.Start, Offset((ushort)Gen.StartAddrsOffset, (ushort)Gen.StartAddrsCoarseOffset)), SampleEnd = Position(sample.End, Offset((ushort)Gen.EndAddrsOffset, (ushort)Gen.EndAddrsCoarseOffset)), LoopStart = Position(sample.LoopStart, Offset((ushort)Gen.StartLoopAddrsOffset, (ushort)Gen.StartLoopAddrsCoarseOffset)), LoopEnd = Position(sample.LoopEnd, Offset((ushort)Gen.EndLoopAddrsOffset, (ushort)Gen.EndLoopAddrsCoarseOffset)), SampleRate = sample.Rate, SampleName = sample.Name, SampleType = sample.Type, SampleLink = sample.Link };
            // The zone's Generators map starts from the raw instrument values.
            foreach (var generator in ig) zone.Generators[generator.Key] = generator.Value;
            // Preset-only structural generators are left out. Every other preset generator is
            // stored as instrument plus preset, the instrument value being the generator's default
            // when the instrument zone leaves it unset.
            foreach (var generator in pg) if (generator.Key != (ushort)Gen.Instrument && generator.Key != (ushort)Gen.KeyRange && generator.Key != (ushort)Gen.VelocityRange) zone.Generators[generator.Key] = (short)Sum(generator.Key, Default(generator.Key));
            return zone;
        }

        private static int Get(Dictionary<ushort, short> values, ushort id, int fallback = 0) => values.TryGetValue(id, out var value) ? value : fallback;
        // SoundFont 2.04 §8.1.3 defaults of the generators a preset zone may offset; the rest default to 0.
        private static int Default(ushort id) => id switch { 8 => 13500, 21 or 23 or 25 or 26 or 27 or 28 or 30 or 33 or 34 or 35 or 36 or 38 => -12000, 56 => 100, _ => 0 };
        /// <summary>
        /// An absent range falls back to 32512, which the masks split into low 0 and high 127. The
        /// result is the overlap, so preset 48-96 with instrument 36-72 gives 48-72.
        /// </summary>
        private static (int Low, int High) Range(Dictionary<ushort, short> pg, Dictionary<ushort, short> ig, ushort id)
        {
            var presetRange = (ushort)Get(pg, id, 32512); var instrumentRange = (ushort)Get(ig, id, 32512);
            var low = Math.Max(presetRange & 0xff, instrumentRange & 0xff); var high = Math.Min(presetRange >> 8, instrumentRange >> 8);
            if (low > 127 || high > 127) throw new Sf2FormatException("igen", "key/velocity range exceeds MIDI range");
            return (low, high);
        }
        /// <summary>
        /// Copies global, then lets each local generator replace its entry, leaving both inputs
        /// unchanged.
        /// </summary>
        private static Dictionary<ushort, short> Override(Dictionary<ushort, short> global, Dictionary<ushort, short> local)
        {
            var result = new Dictionary<ushort, short>(global); foreach (var item in local) result[item.Key] = item.Value; return result;
        }
        /// <summary>
        /// Collects generators from bags[bag] up to but not including the next bag's start; an id
        /// repeated within one bag keeps its last value.
        /// </summary>
        private static Dictionary<ushort, short> Bag(int bag, List<ushort> bags, List<KeyValuePair<ushort, short>> generators)
        {
            var result = new Dictionary<ushort, short>(); for (var i = bags[bag]; i < bags[bag + 1]; i++) result[generators[i].Key] = generators[i].Value; return result;
        }
        /// <summary>
        /// Slices modulators the same way, also stopping before the final record of the list.
        /// </summary>
        private static List<Sf2Modulator> Mods(int bag, List<ushort> indices, List<Sf2Modulator> records)
        {
            var result = new List<Sf2Modulator>(); for (var i = indices[bag]; i < indices[bag + 1] && i < records.Count - 1; i++) result.Add(records[i]); return result;
        }
        /// <summary>
        /// Requires at least one header and one bag, and bag indices that never decrease and stay
        /// below the bag count.
        /// </summary>
        private static void ValidateHeaders(List<Header> headers, List<ushort> bags, string chunk)
        {
            if (headers.Count < 1 || bags.Count < 1) throw new Sf2FormatException(chunk, "missing terminal record"); var last = 0; foreach (var h in headers) { if (h.Bag < last || h.Bag >= bags.Count) throw new Sf2FormatException(chunk, "bag index out of range"); last = h.Bag; }
        }
        private static void ValidateBags(List<ushort> bags, List<KeyValuePair<ushort, short>> generators, string chunk) => ValidateIndices(bags, generators.Count, chunk);
        /// <summary>
        /// Indices must never decrease and must stay below count, so each bag's slice runs forward
        /// inside its table.
        /// </summary>
        private static void ValidateIndices(List<ushort> indices, int count, string chunk) { var last = 0; foreach (var index in indices) { if (index < last || index >= count) throw new Sf2FormatException(chunk, "table index out of range"); last = index; } }
        private static bool LoopInsideSample(Sf2Zone zone) => zone.LoopStart >= zone.SampleStart && zone.LoopEnd <= zone.SampleEnd && zone.LoopStart < zone.LoopEnd;
        /// <summary>
        /// Addresses count 16-bit frames while _samplesLength counts bytes, so a 1000-byte smpl
        /// chunk allows SampleEnd up to 500.
        /// </summary>
        private static void ValidateSample(Sf2File file, Sf2Zone zone) { if (zone.SampleStart >= zone.SampleEnd || zone.SampleEnd > file._samplesLength / 2 || zone.SampleRate == 0) throw new Sf2FormatException("shdr", "sample address/rate out of range"); if (zone.LoopMode is 1 or 3 && (zone.LoopStart < zone.SampleStart || zone.LoopEnd > zone.SampleEnd || zone.LoopStart >= zone.LoopEnd)) throw new Sf2FormatException("shdr", "loop address out of range"); }

        /// <summary>
        /// Builds a zone from one raw header, with no generator offsets, ranges or envelope values
        /// applied; the terminal header index is rejected.
        /// </summary>
        public Sf2Zone SampleHeader(int sampleIndex)
        {
            if (sampleIndex < 0 || sampleIndex >= _sampleHeaders.Count - 1) throw new Sf2FormatException("shdr", "sample index out of range");
            var s = _sampleHeaders[sampleIndex]; return new Sf2Zone { SampleIndex = (ushort)sampleIndex, SampleName = s.Name, SampleStart = s.Start, SampleEnd = s.End, LoopStart = s.LoopStart, LoopEnd = s.LoopEnd, SampleRate = s.Rate, RootKey = s.Pitch, PitchCorrection = s.Correction, SampleType = s.Type, SampleLink = s.Link };
        }

        /// <summary>
        /// Validates the zone against the smpl bounds, reads SampleEnd - SampleStart 16-bit values,
        /// and restores the stream position in the finally block even when reading fails.
        /// </summary>
        public short[] ReadSample(Sf2Zone zone)
        {
            ValidateSample(this, zone); var old = _source.Position;
            try
            {
                // The frame index times 2 gives the byte offset, so SampleStart 100 reads from
                // _samplesOffset + 200.
                _source.Position = _samplesOffset + zone.SampleStart * 2L; var count = zone.SampleEnd - zone.SampleStart; if (count > int.MaxValue) throw new Sf2FormatException("smpl", "sample exceeds supported PCM array size");
                var result = new short[(int)count]; using var reader = new BinaryReader(_source, Encoding.ASCII, leaveOpen: true);
                for (var i = 0; i < result.Length; i++) result[i] = reader.ReadInt16();
                return result;
            }
            catch (EndOfStreamException) { throw new Sf2FormatException("smpl", "truncated sample data"); }
            finally { _source.Position = old; }
        }

        /// <summary>
        /// Consumes a fixed 20-byte name, cuts it at the first NUL and drops trailing whitespace.
        /// </summary>
        private static string Name(BinaryReader reader) { var s = Encoding.ASCII.GetString(reader.ReadBytes(20)); var i = s.IndexOf('\0'); return (i >= 0 ? s[..i] : s).TrimEnd(); }
        private static string Four(BinaryReader reader) => Encoding.ASCII.GetString(reader.ReadBytes(4));
        /// <summary>
        /// Throws when end lies before the current position or past the stream length.
        /// </summary>
        private static void Require(Stream stream, long end, string chunk) { if (end < stream.Position || end > stream.Length) throw new Sf2FormatException(chunk, "truncated chunk"); }
        /// <summary>
        /// Throws when fewer than count bytes remain before end.
        /// </summary>
        private static void RequireBound(Stream stream, long end, int count, string chunk) { if (end - stream.Position < count) throw new Sf2FormatException(chunk, "truncated chunk header"); }
    }
}
