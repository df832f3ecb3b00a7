using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IZ.Core.Json;
using Veldetro.Core.Synths.Sf2;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths
{
    /// <summary>
    /// The <b>author-side</b> build of the soundfont library. It reads opened <c>.sf2</c>
    /// banks and turns them into built files that carry the instruments and their samples.
    ///
    /// <para>The build is a pure function of the input: sources are taken in file-name
    /// order, instruments in id order, samples are sorted by their index in the bank, and the
    /// library index is sorted by id.</para>
    ///
    /// <para>Sample data is content-addressed: one <c>SampleId</c> is one set of PCM, so two
    /// builds of the same sample are the <i>same</i> record. The build keeps one table of
    /// sample homes for the whole run. The first file to need a sample keeps it. A later file
    /// that claims it under other rights shares it, and the record is re-stamped under what the
    /// claimants share, said through <paramref name="log"/>.</para>
    /// </summary>
    public static class SoundFontLibrary
    {
        public const string ResourceDirectory = "synths/library";

        /// <summary>The resource that is the library index: which instruments exist and in
        /// which file.</summary>
        public const string IndexResourcePath = ResourceDirectory + "/index.json";

        /// <summary>The size of a built file the loader accepts.</summary>
        public const long MaxBytes = 16L << 20;

        public static string FileResourcePath(string fileName) =>
            ResourceDirectory + "/" + fileName + ".json";

        /// <summary>An identifier for one sample of audio.</summary>
        public static string SampleId(string sha256) => SoundFontRules.PcmSampleId(sha256);

        /// <summary>
        /// The order is zero-padded to three digits, so 7 gives "doc-007". Values of 1000 or more
        /// widen the id.
        /// </summary>
        public static string ZoneId(string documentId, int order) =>
            documentId + "-" + order.ToString("000");

        /// <summary>One source the build reads: an opened bank and its file name.</summary>
        public sealed class Source
        {
            public string FileName = "";
            public Sf2File Bank;
            public License License;
            public string AttributionLine;
        }

        /// <summary>
        /// Build the library. Only banks that the catalog publishes instruments from are built.
        /// A sample is stored once, in the first file that needs it; a later file that uses the
        /// same sample shares that record, and where the rights differ the record is
        /// re-stamped under what the claimants share.
        /// <paramref name="log"/> is told about every such re-stamping.
        /// </summary>
        public static (List<SoundFontLibraryFile> Files, List<SoundFontLibraryEntry> Entries) Build(
            IEnumerable<Source> sources, IEnumerable<InstrumentSynthFile> catalog,
            Action<string> log = null)
        {
            // Each file's instruments are in ordinal id order, so instruments[0] gives a stable
            // SourceFileId and presets are emitted deterministically.
            var catalogByFile = catalog
                .GroupBy(f => f.FileName, StringComparer.Ordinal)
                .ToDictionary(g => g.Key, g => g.OrderBy(f => f.Id, StringComparer.Ordinal).ToList(),
                              StringComparer.Ordinal);
            var homes = new Dictionary<string, (SoundFontLibraryFile file, SoundFontLibrarySample sample)>(StringComparer.Ordinal);
            var files = new List<SoundFontLibraryFile>();
            // Ordinal file-name order decides which file first keeps a shared sample. Reordering
            // the sources changes which file owns a record.
            foreach (var source in sources.OrderBy(s => s.FileName, StringComparer.Ordinal))
            {
                // Only banks named in the catalog are built; their samples never enter homes.
                if (!catalogByFile.TryGetValue(source.FileName, out var instruments))
                    continue; // a bank the library does not publish any instrument from.
                var file = new SoundFontLibraryFile
                {
                    FileName = source.FileName,
                    SourceFileId = instruments[0].Id,
                    License = source.License,
                    AttributionLine = source.AttributionLine,
                };
                // hashes a sample once per bank: instruments in one bank often share their samples.
                var hashes = new Dictionary<int, string>();
                string HashOf(int index)
                {
                    if (hashes.TryGetValue(index, out string known))
                        return known;
                    Sf2Zone header = source.Bank.SampleHeader(index);
                    // Identical PCM in two banks gives the same hash. homes is keyed by hash for
                    // the whole run, so each distinct PCM is stored once.
                    string hash = Sha256(source.Bank.ReadSample(header));
                    hashes[index] = hash;
                    // already kept by an earlier file: share it, under whichever rights this one
                    // claims (a sample is one record, and one file owns it).
                    if (homes.TryGetValue(hash, out var known2))
                    {
                        // Samples met again within the same file are already tracked in hashes.
                        // Without this check, a second bank index holding identical PCM would be
                        // shared with its own file and might be re-stamped.
                        if (!ReferenceEquals(known2.file, file))
                            Share(known2.file, known2.sample, source, log);
                        return hash;
                    }
                    // Loop points are absolute positions in the bank. They are kept only when the
                    // loop lies inside the sample and is non-empty. For example, a sample at
                    // 1000..5000 with a loop at 1200..4800 is stored with a loop of 200..3800.
                    bool looping = header.LoopStart >= header.SampleStart
                                && header.LoopEnd <= header.SampleEnd
                                && header.LoopStart < header.LoopEnd;
                    // A sample carries no license of its own on a first writing; its license
                    // is the license of the file it arrives with.
                    var built = new SoundFontLibrarySample
                    {
                        Sha256 = hash,
                        Name = header.SampleName,
                        SampleIndex = index,
                        SampleRate = header.SampleRate,
                        FrameCount = header.SampleEnd - header.SampleStart,
                        LoopStart = looping ? header.LoopStart - header.SampleStart : (uint?) null,
                        LoopEnd = looping ? header.LoopEnd - header.SampleStart : (uint?) null,
                        OriginalPitch = (byte) Math.Min(127, header.RootKey),
                        PitchCorrection = (short) header.PitchCorrection,
                    };
                    file.Samples.Add(built);
                    homes[hash] = (file, built);
                    return hash;
                }
                SoundFontZoneInput ZoneOf(Sf2Zone zone)
                {
                    Sf2Zone header = source.Bank.SampleHeader(zone.SampleIndex);
                    // The zone is built with the content id rather than the bank index, and with
                    // SampleStart so that offsets can be made relative to the sample.
                    return SoundFontExtract.ZoneFrom(zone, SampleId(HashOf(zone.SampleIndex)), header.SampleStart);
                }
                foreach (InstrumentSynthFile entry in instruments)
                {
                    // The first preset matching bank and preset number is used. A catalog entry
                    // with no matching preset aborts the whole build.
                    Sf2Preset preset = source.Bank.Presets.FirstOrDefault(
                        p => p.Bank == entry.Bank && p.Preset == entry.Preset)
                        ?? throw new Sf2FormatException("phdr",
                            $"{source.FileName}.sf2 has no preset {entry.Bank}:{entry.Preset} for {entry.Id}");
                    var zones = preset.Zones.Select(ZoneOf).ToList();
                    file.Presets.Add(new SoundFontLibraryPreset
                    {
                        SynthFileId = entry.Id,
                        Name = entry.Name,
                        InstrumentCategory = entry.InstrumentCategory,
                        Digest = SoundFontRules.Digest(zones),
                        Zones = zones,
                    });
                }
                // a stereo half is linked to its partner only when the partner is kept in this file too.
                foreach (var sample in file.Samples)
                {
                    string partner;
                    Sf2Zone header = source.Bank.SampleHeader(sample.SampleIndex);
                    SoundFontChannel channel = SoundFontExtract.ChannelOf(header);
                    // Linking needs the partner to have been hashed in this bank, to differ in
                    // content from this half, and to be stored in this file. A partner stored by
                    // an earlier file is left unlinked, so no link points across files.
                    if (channel != SoundFontChannel.Mono && hashes.TryGetValue(header.SampleLink, out partner)
                        && partner != sample.Sha256
                        && file.Samples.Any(s => s.Sha256 == partner))
                    {
                        sample.Channel = channel;
                        sample.LinkedSha256 = partner;
                    }
                }
                // Samples are added in the order instruments first touch them. Sorting by bank
                // index makes the output independent of that order.
                file.Samples.Sort((a, b) => a.SampleIndex.CompareTo(b.SampleIndex));
                files.Add(file);
            }
            // the index is sorted by instrument id.
            var entries = files.SelectMany(f => f.Presets.Select(p => new SoundFontLibraryEntry
            {
                SynthFileId = p.SynthFileId,
                FileName = f.FileName,
                Digest = p.Digest,
            })).OrderBy(e => e.SynthFileId, StringComparer.Ordinal).ToList();
            return (files, entries);
        }

        /// <summary>The same record claimed by another source: where that source's rights
        /// already cover what the sample grants, nothing changes; otherwise the sample is
        /// re-stamped under what the two share, and the change is said through
        /// <paramref name="log"/>.</summary>
        static void Share(SoundFontLibraryFile home, SoundFontLibrarySample sample,
                          Source other, Action<string> log)
        {
            // A sample stamped by an earlier share keeps that stamp. Otherwise it carries its home
            // file's licence, which is why a first writing leaves it null.
            License homes = sample.License ?? home.License;
            if (homes == other.License)
                return;
            // Rights are what they grant: a sample whose grants are all within the other
            // source's needs no change.
            var wants = LicenseGrants.Of(homes);
            var has = LicenseGrants.Of(other.License);
            // Grants are flags: every bit the sample grants is also granted by the other source,
            // so the shared record already fits it.
            if ((wants & has) == wants)
                return;
            // Reached only when the sample's grants are not all within the other source's. If the
            // other's grants are all within the sample's, the sample takes the narrower licence of
            // the other source; otherwise neither covers the other and it falls to CcBySa40.
            sample.License = (wants & has) == has ? other.License : License.CcBySa40;
            // The attribution follows whichever side's licence the sample now carries. The
            // CcBySa40 fallback keeps the home file's line.
            sample.AttributionLine = sample.License == other.License
                ? other.AttributionLine : home.AttributionLine;
            log?.Invoke($"sample {sample.Sha256.Substring(0, 12)} ({home.FileName} #{sample.SampleIndex}"
                      + $") is shared with {other.FileName}: {homes} → {sample.License}");
        }

        /// <summary>SHA-256 of the PCM frames's little-endian bytes — the identity of a sample.</summary>
        public static string Sha256(short[] pcm)
        {
            // Each short is written low byte first. This fixes the hash regardless of the
            // platform's byte order; an empty array hashes zero bytes.
            byte[] bytes = new byte[pcm.Length * 2];
            for (int i = 0; i < pcm.Length; i++)
            {
                bytes[i * 2] = (byte) pcm[i];
                bytes[i * 2 + 1] = (byte) (pcm[i] >> 8);
            }
            using var sha = System.Security.Cryptography.SHA256.Create();
            return SoundFontRules.Hex(sha.ComputeHash(bytes));
        }

        /// <summary>The serialization options of the built files: compact, without defaults
        /// or nulls.</summary>
        public static readonly ZJsonSerializationOpts Json = new ZJsonSerializationOpts
        {
            PrettyPrint = false,
            IgnoreDefaults = true,
            IgnoreNull = true,
        };
    }
}
