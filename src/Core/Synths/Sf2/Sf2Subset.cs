/*
 * Builds a new SoundFont holding a single preset from an existing bank. Read indexes the RIFF
 * chunks, keeping the pdta tables and INFO data in memory and recording only where the sample data
 * lie. Extract then walks preset zones to instruments, and instrument zones to samples, checking
 * the size budget before anything is written. The kept records are renumbered and written out.
 * Sample frames are then streamed from the source into fresh smpl and sm24 buffers, and the result
 * is wrapped in a new RIFF.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Veldetro.Core.Synths.Sf2
{
    /// <summary>
    /// Writes a smaller valid SoundFont containing exactly one preset, the instruments it uses and the samples they play. Generator lists,
    /// modulators and metadata are retained, and zones can be limited to requested keys; sample data are copied without resampling.
    /// </summary>
    public static class Sf2Subset
    {
        private const int Generator41Instrument = 41;
        private const int Generator53Sample = 53;
        public const int SamplePadding = 46;

        /// <summary>
        /// Uses an unlimited budget, so this overload returns null only if the budget check fails,
        /// which cannot happen here.
        /// </summary>
        public static byte[] Extract(Stream source, ushort bank, ushort preset, IReadOnlyCollection<int> keys = null) => Extract(source, bank, preset, keys, long.MaxValue);

        /// <summary>
        /// Bounds the derived asset estimate before writing its result. The estimate counts the padded non-ROM samples and the method returns
        /// null when it exceeds <paramref name="maxBytes"/>.
        /// </summary>
        public static byte[] Extract(Stream source, ushort bank, ushort preset, IReadOnlyCollection<int> keys, long maxBytes)
        {
            using var destination = new MemoryStream();
            // The inner MemoryStream is returned as an array only on success, and format errors
            // propagate as exceptions.
            return Extract(source, bank, preset, destination, keys, maxBytes) ? destination.ToArray() : null;
        }

        /// <summary>
        /// Writes the subset to a destination. Sample data are copied from the source stream only after the whole estimate fits the supplied
        /// byte budget; otherwise nothing is written and false is returned.
        /// </summary>
        public static bool Extract(Stream source, ushort bank, ushort preset, Stream destination, IReadOnlyCollection<int> keys = null, long maxBytes = long.MaxValue)
        {
            // Seeking is required because Read rewinds to position 0 and CopyRange later jumps to
            // each sample's offset.
            if (source == null || !source.CanRead || !source.CanSeek) throw new Sf2FormatException("RIFF", "a readable, seekable stream is required");
            var bankRead = Read(source);
            // Each width is a record size. Table rejects empty tables and partial records, so
            // every table holds at least its terminal record.
            var phdr = Table(bankRead, "phdr", 38);
            var pbag = Table(bankRead, "pbag", 4);
            var pmod = Table(bankRead, "pmod", 10);
            var pgen = Table(bankRead, "pgen", 4);
            var inst = Table(bankRead, "inst", 22);
            var ibag = Table(bankRead, "ibag", 4);
            var imod = Table(bankRead, "imod", 10);
            var igen = Table(bankRead, "igen", 4);
            var shdr = Table(bankRead, "shdr", SamplePadding);
            // The last phdr record is the terminal one, so it is excluded from the search, but its
            // bag index still closes the final preset.
            var presets = phdr.Length / 38 - 1;
            var presetIndex = -1;
            for (var i = 0; i < presets; i++) if (U16(phdr, i * 38 + 22) == bank && U16(phdr, i * 38 + 20) == preset) { presetIndex = i; break; }
            if (presetIndex < 0) throw new ArgumentException($"No preset {bank}:{preset} in this bank");
            // A preset's zones run from its own bag index up to the next record's bag index, so
            // the +1 read always lands inside the table.
            var bagStart = U16(phdr, presetIndex * 38 + 24);
            var bagEnd = U16(phdr, (presetIndex + 1) * 38 + 24);
            bool KeepPresetZone(int b) => Keeps(pgen, pbag, b, Generator41Instrument, keys);
            bool KeepInstrumentZone(int b) => Keeps(igen, ibag, b, Generator53Sample, keys);
            var instruments = new List<int>();
            // Instrument indices are collected in first-seen order without duplicates, and only
            // from kept zones that carry generator 41.
            for (var b = bagStart; b < bagEnd; b++) if (KeepPresetZone(b)) foreach (var (op, amount) in Generators(pgen, pbag, b)) if (op == Generator41Instrument && !instruments.Contains(amount)) instruments.Add(amount);
            var instrumentCount = inst.Length / 22 - 1;
            var samples = new List<int>();
            var shdrCount = shdr.Length / SamplePadding - 1;
            foreach (var instrument in instruments)
            {
                // This keeps instrument+1 within the table, because the following record supplies
                // the end of the bag range.
                if (instrument >= instrumentCount) throw new Sf2FormatException("pgen", "instrument index out of range");
                for (var b = U16(inst, instrument * 22 + 20); b < U16(inst, (instrument + 1) * 22 + 20); b++)
                {
                    if (!KeepInstrumentZone(b)) continue;
                    foreach (var (op, amount) in Generators(igen, ibag, b)) if (op == Generator53Sample) AddSample(samples, amount, shdr, shdrCount);
                }
            }
            // This also triggers when key filtering drops every zone that names a sample.
            if (samples.Count == 0) throw new ArgumentException($"Preset {bank}:{preset} plays no sample");
            long estimate = 0;
            foreach (var sample in samples)
            {
                var flags = U16(shdr, sample * SamplePadding + 44);
                // ROM samples (flag 0x8000) add nothing. Otherwise each sample costs two bytes per
                // frame plus padding frames; for example, start 1000 and end 1500 give (500+46)*2
                // = 1092 bytes.
                if ((flags & 0x8000) == 0) estimate += ((long)U32(shdr, sample * SamplePadding + 24) - U32(shdr, sample * SamplePadding + 20) + SamplePadding) * 2;
            }
            // Returning here leaves the destination untouched, because nothing has been written
            // yet.
            if (estimate > maxBytes) return false;
            // After sorting, new indices follow the original order; the maps turn old instrument
            // and sample indices into positions in the output.
            instruments.Sort();
            samples.Sort();
            var instrumentMap = new Dictionary<int, int>();
            for (var i = 0; i < instruments.Count; i++) instrumentMap[instruments[i]] = i;
            var sampleMap = new Dictionary<int, int>();
            for (var i = 0; i < samples.Count; i++) sampleMap[samples[i]] = i;
            var phdrOut = new MemoryStream(); var pbagOut = new MemoryStream(); var pmodOut = new MemoryStream(); var pgenOut = new MemoryStream();
            var instOut = new MemoryStream(); var ibagOut = new MemoryStream(); var imodOut = new MemoryStream(); var igenOut = new MemoryStream();
            var shdrOut = new MemoryStream();
            // Writes the name, preset and bank (24 bytes), then bag index 0 because the single
            // preset owns the first output bag, then the last 12 bytes of the record.
            phdrOut.Write(phdr, presetIndex * 38, 24); WriteU16(phdrOut, 0); phdrOut.Write(phdr, presetIndex * 38 + 26, 12);
            CopyBags(pbag, pmod, pgen, bagStart, bagEnd, KeepPresetZone, pbagOut, pmodOut, pgenOut, (op, amount) => op == Generator41Instrument ? instrumentMap[amount] : amount);
            // The terminal record's bag index is the number of bags written so far, which is the
            // index of the terminal bag appended below.
            phdrOut.Write(Encoding.ASCII.GetBytes("EOP".PadRight(20, '\0')), 0, 20); WriteU16(phdrOut, 0); WriteU16(phdrOut, 0); WriteU16(phdrOut, (int)(pbagOut.Length / 4)); phdrOut.Write(new byte[12], 0, 12);
            foreach (var instrument in instruments)
            {
                // The bag index is written before CopyBags runs, so it marks the first bag this
                // instrument adds.
                instOut.Write(inst, instrument * 22, 20); WriteU16(instOut, (int)(ibagOut.Length / 4));
                CopyBags(ibag, imod, igen, U16(inst, instrument * 22 + 20), U16(inst, (instrument + 1) * 22 + 20), KeepInstrumentZone, ibagOut, imodOut, igenOut, (op, amount) => op == Generator53Sample ? sampleMap[amount] : amount);
            }
            instOut.Write(Encoding.ASCII.GetBytes("EOI".PadRight(20, '\0')), 0, 20); WriteU16(instOut, (int)(ibagOut.Length / 4));
            // The terminal bags go in only after the terminal phdr and inst records have read the
            // bag counts, so those records point at them.
            WriteU16(pbagOut, (int)(pgenOut.Length / 4)); WriteU16(pbagOut, (int)(pmodOut.Length / 10));
            WriteU16(ibagOut, (int)(igenOut.Length / 4)); WriteU16(ibagOut, (int)(imodOut.Length / 10));
            // Zero-filled terminal modulator and generator records are added after the terminal
            // bags captured the list lengths.
            pmodOut.Write(new byte[10], 0, 10); imodOut.Write(new byte[10], 0, 10); pgenOut.Write(new byte[4], 0, 4); igenOut.Write(new byte[4], 0, 4);
            // An sm24 buffer exists only when the source had an sm24 chunk; Bank marks its absence
            // with an offset of -1.
            using var smpl = new MemoryStream(); using var sm24 = bankRead.Sm24Offset >= 0 ? new MemoryStream() : null;
            // This is the number of 16-bit frames in the source smpl chunk, and it bounds every
            // non-ROM address range.
            var newSampleFrames = bankRead.SmplLength / 2;
            foreach (var sample in samples)
            {
                var r = sample * SamplePadding; var start = U32(shdr, r + 20); var end = U32(shdr, r + 24); var loopStart = U32(shdr, r + 28); var loopEnd = U32(shdr, r + 32); var flags = U16(shdr, r + 44);
                var rom = (flags & 0x8000) != 0;
                if (!rom)
                {
                    // ROM sample addresses do not point into smpl, so they are not checked against
                    // it.
                    if (start > end || end > newSampleFrames) throw new Sf2FormatException("shdr", "sample address out of range");
                }
                // This is the output frame position before this sample is appended, so it becomes
                // the sample's new start.
                var shift = smpl.Length / 2;
                if (!rom)
                {
                    CopyRange(source, bankRead.SmplOffset + start * 2L, (end - start) * 2L, smpl);
                    // The 92 zero bytes are 46 silent frames after each sample, matching the
                    // padding counted in the estimate.
                    smpl.Write(new byte[92], 0, 92);
                    if (sm24 != null)
                    {
                        var count = end - start;
                        // sm24 holds one byte per frame. When the source chunk is too short, zeros
                        // keep it aligned with smpl.
                        if (end <= bankRead.Sm24Length) CopyRange(source, bankRead.Sm24Offset + start, count, sm24); else sm24.Write(new byte[count], 0, (int)count);
                        sm24.Write(new byte[SamplePadding], 0, SamplePadding);
                    }
                }
                // delta moves every address by the same amount. Example: start 1000 copied at
                // shift 546 gives delta -454, so end 1500 becomes 1046 and loop start 1100 becomes
                // 646.
                shdrOut.Write(shdr, r, 20); var delta = rom ? 0 : shift - start;
                // Shift clamps loop points that would fall outside the uint range. The six bytes
                // copied are sample rate, original pitch and pitch correction.
                WriteU32(shdrOut, (uint)(start + delta)); WriteU32(shdrOut, (uint)(end + delta)); WriteU32(shdrOut, Shift(loopStart, delta)); WriteU32(shdrOut, Shift(loopEnd, delta)); shdrOut.Write(shdr, r + 36, 6);
                // The link is remapped into the new numbering; a link to a sample not in the
                // subset becomes 0. Flags are copied unchanged.
                var link = U16(shdr, r + 42); WriteU16(shdrOut, sampleMap.TryGetValue(link, out var mapped) ? mapped : 0); WriteU16(shdrOut, flags);
            }
            // The terminal EOS record is a 20-byte name plus 26 zero bytes, which fills one
            // 46-byte record.
            shdrOut.Write(Encoding.ASCII.GetBytes("EOS".PadRight(20, '\0')), 0, 20); shdrOut.Write(new byte[26], 0, 26);
            // An odd-length sm24 payload gets one zero byte so its stored length is even.
            if (sm24 != null && (sm24.Length & 1) != 0) sm24.WriteByte(0);
            // INFO subchunks are rebuilt in their source order from the bytes Read kept.
            var info = Chunk("LIST", Concat(Encoding.ASCII.GetBytes("INFO"), Concat(bankRead.Info.Select(c => Chunk(c.Id, c.Data)).ToArray())));
            var sdta = new List<byte[]> { Encoding.ASCII.GetBytes("sdta"), Chunk("smpl", smpl.ToArray()) }; if (sm24 != null) sdta.Add(Chunk("sm24", sm24.ToArray()));
            var listSdta = Chunk("LIST", Concat(sdta.ToArray()));
            var listPdta = Chunk("LIST", Concat(Encoding.ASCII.GetBytes("pdta"), Chunk("phdr", phdrOut.ToArray()), Chunk("pbag", pbagOut.ToArray()), Chunk("pmod", pmodOut.ToArray()), Chunk("pgen", pgenOut.ToArray()), Chunk("inst", instOut.ToArray()), Chunk("ibag", ibagOut.ToArray()), Chunk("imod", imodOut.ToArray()), Chunk("igen", igenOut.ToArray()), Chunk("shdr", shdrOut.ToArray())));
            // The output contains only the INFO, sdta and pdta lists, in that order; any other
            // top-level chunks in the source are dropped.
            var outBytes = Chunk("RIFF", Concat(Encoding.ASCII.GetBytes("sfbk"), info, listSdta, listPdta));
            destination.Write(outBytes, 0, outBytes.Length);
            return true;
        }

        /// <summary>
        /// Adds a sample and follows its link chain. The loop stops at a mono sample or at an index
        /// already present, which ends cycles. Reaching an index at or past count throws.
        /// </summary>
        private static void AddSample(List<int> samples, int index, byte[] shdr, int count)
        {
            while (index < count && !samples.Contains(index))
            {
                samples.Add(index);
                if ((U16(shdr, index * SamplePadding + 44) & 0x7FFE) == 0) return; // only linked stereo partners are closed in the result
                index = U16(shdr, index * SamplePadding + 42);
            }
            if (index >= count) throw new Sf2FormatException("shdr", "sample index out of range");
        }
        /// <summary>
        /// Adding a long to a uint gives a long, so negative or too-large results are clamped
        /// rather than wrapped.
        /// </summary>
        private static uint Shift(uint value, long shift) { var shifted = value + shift; return shifted < 0 ? 0 : shifted > uint.MaxValue ? uint.MaxValue : (uint)shifted; }
        /// <summary>
        /// Bag records hold the generator index at offset 0, and the next bag's index ends the
        /// range. The range is checked against the generator table before any generator is yielded.
        /// </summary>
        private static IEnumerable<(ushort op, ushort amount)> Generators(byte[] gen, byte[] bag, int b)
        {
            var start = U16(bag, b * 4); var end = U16(bag, (b + 1) * 4);
            if (start > end || end * 4 > gen.Length) throw new Sf2FormatException("bag", "generator index out of range");
            for (var g = start; g < end; g++) yield return (U16(gen, g * 4), U16(gen, g * 4 + 2));
        }
        /// <summary>
        /// With no keys, every zone is kept. A zone without the terminal generator (a global zone)
        /// is also always kept. Otherwise generator 43 packs the low key in its low byte and the
        /// high key above it; for example, 60*256+36 gives 36..60, which keeps key 40.
        /// </summary>
        private static bool Keeps(byte[] gen, byte[] bag, int b, ushort terminal, IReadOnlyCollection<int> keys)
        {
            if (keys == null) return true;
            var terminalPresent = false; var low = 0; var high = 127;
            foreach (var (op, amount) in Generators(gen, bag, b))
            {
                if (op == terminal) terminalPresent = true;
                if (op == 43) { low = amount & 255; high = amount >> 8; }
            }
            return !terminalPresent || keys.Any(k => k >= low && k <= high);
        }
        /// <summary>
        /// For each kept bag, writes a new bag pointing at the current ends of the output lists,
        /// copies its modulators verbatim, and rewrites generator amounts through the mapper.
        /// </summary>
        private static void CopyBags(byte[] bag, byte[] mod, byte[] gen, int start, int end, Func<int, bool> keep, MemoryStream newBag, MemoryStream newMod, MemoryStream newGen, Func<ushort, ushort, int> amount)
        {
            for (var i = start; i < end; i++)
            {
                if (!keep(i)) continue;
                WriteU16(newBag, (int)(newGen.Length / 4)); WriteU16(newBag, (int)(newMod.Length / 10));
                var a = U16(bag, i * 4 + 2); var b = U16(bag, (i + 1) * 4 + 2);
                // Modulator indices sit at offset 2 of each bag, and the next bag closes the
                // range; both are checked against the modulator table.
                if (a > b || b * 10 > mod.Length) throw new Sf2FormatException("bag", "modulator index out of range");
                newMod.Write(mod, a * 10, (b - a) * 10);
                foreach (var (operation, value) in Generators(gen, bag, i))
                {
                    WriteU16(newGen, operation); WriteU16(newGen, amount(operation, value));
                }
            }
        }

        private static Bank Read(Stream source)
        {
            // Reads little-endian from position 0. The reader leaves the source open because
            // Extract keeps using it.
            var result = new Bank(); source.Position = 0; using var reader = new BinaryReader(source, Encoding.ASCII, true);
            if (source.Length < 12 || Four(reader) != "RIFF") throw new Sf2FormatException("RIFF", "missing RIFF header");
            // The declared RIFF size is capped at the stream length, so a size that is too large
            // cannot send reads past the end.
            var end = Math.Min(source.Length, 8L + reader.ReadUInt32()); if (Four(reader) != "sfbk") throw new Sf2FormatException("RIFF", "not a SoundFont bank");
            while (source.Position + 12 <= end)
            {
                // chunkEnd excludes the pad byte; the position is advanced past it at the end of
                // each iteration.
                var id = Four(reader); var size = reader.ReadUInt32(); var chunkEnd = source.Position + size;
                if (chunkEnd > end) throw new Sf2FormatException(id, "truncated chunk");
                if (id == "LIST")
                {
                    var type = Four(reader);
                    while (source.Position + 8 <= chunkEnd)
                    {
                        var child = Four(reader); var childSize = reader.ReadUInt32(); var childEnd = source.Position + childSize;
                        if (childEnd > chunkEnd) throw new Sf2FormatException(child, "truncated chunk");
                        // INFO and pdta subchunks are read into memory. smpl and sm24 are only
                        // located, and their bytes are copied later by CopyRange.
                        if (type == "INFO") result.Info.Add((child, reader.ReadBytes((int)childSize)));
                        else if (type == "sdta" && child == "smpl") { result.SmplOffset = source.Position; result.SmplLength = childSize; }
                        else if (type == "sdta" && child == "sm24") { result.Sm24Offset = source.Position; result.Sm24Length = childSize; }
                        else if (type == "pdta") result.Tables[child] = reader.ReadBytes((int)childSize);
                        // RIFF chunks with an odd size carry one pad byte, which is skipped here.
                        source.Position = childEnd + (childSize & 1);
                    }
                }
                source.Position = chunkEnd + (size & 1);
            }
            // A bank without smpl data, or with an empty smpl chunk, is rejected here.
            if (result.SmplLength == 0) throw new Sf2FormatException("smpl", "missing sample data");
            return result;
        }
        private static byte[] Table(Bank bank, string id, int width)
        {
            if (!bank.Tables.TryGetValue(id, out var data)) throw new Sf2FormatException(id, "missing required table");
            // Requiring at least one record guarantees the terminal record that the
            // count-minus-one calculations rely on.
            if (data.Length < width || data.Length % width != 0) throw new Sf2FormatException(id, "invalid record length");
            return data;
        }
        private static void CopyRange(Stream source, long offset, long count, Stream destination)
        {
            // Copies in blocks of up to 64 KiB, and throws if the stream ends before count bytes
            // are read.
            source.Position = offset; var buffer = new byte[64 * 1024]; while (count > 0)
            {
                var read = source.Read(buffer, 0, (int)Math.Min(buffer.Length, count));
                if (read <= 0) throw new Sf2FormatException("smpl", "truncated sample data");
                destination.Write(buffer, 0, read); count -= read;
            }
        }
        private static byte[] Chunk(string id, byte[] data)
        {
            // The header is a 4-byte ID and a 4-byte size. The size covers the data only, while
            // the array gets one extra zero byte when the data length is odd.
            var result = new byte[8 + data.Length + (data.Length & 1)]; Encoding.ASCII.GetBytes(id, 0, 4, result, 0); BitConverter.GetBytes((uint)data.Length).CopyTo(result, 4); Buffer.BlockCopy(data, 0, result, 8, data.Length); return result;
        }
        private static byte[] Concat(params byte[][] parts)
        {
            var result = new byte[parts.Sum(p => p.Length)]; var offset = 0;
            foreach (var part in parts) { Buffer.BlockCopy(part, 0, result, offset, part.Length); offset += part.Length; }
            return result;
        }
        /// <summary>
        /// Fields are read little-endian from byte offsets.
        /// </summary>
        private static ushort U16(byte[] data, int at) => (ushort)(data[at] | (data[at + 1] << 8));
        private static uint U32(byte[] data, int at) => (uint)data[at] | ((uint)data[at + 1] << 8) | ((uint)data[at + 2] << 16) | ((uint)data[at + 3] << 24);
        private static void WriteU16(Stream stream, int value, int repeat = 1) { for (var i = 0; i < repeat; i++) { stream.WriteByte((byte)value); stream.WriteByte((byte)(value >> 8)); } }
        private static void WriteU32(Stream stream, uint value) { stream.WriteByte((byte)value); stream.WriteByte((byte)(value >> 8)); stream.WriteByte((byte)(value >> 16)); stream.WriteByte((byte)(value >> 24)); }
        /// <summary>
        /// Reads four bytes as an ASCII chunk ID; at end of stream it returns a shorter string,
        /// which fails the ID comparisons.
        /// </summary>
        private static string Four(BinaryReader reader) => Encoding.ASCII.GetString(reader.ReadBytes(4));
        private sealed class Bank { public long SmplOffset; public long SmplLength; public long Sm24Offset = -1; public long Sm24Length; public readonly Dictionary<string, byte[]> Tables = new Dictionary<string, byte[]>(StringComparer.Ordinal); public readonly List<(string Id, byte[] Data)> Info = new List<(string, byte[])>(); }
    }
}
