using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using IZ.Core.Json;
using Serilog;
using Veldetro.Core;

namespace Veldetro.Core.Synths;

/// <summary>
/// Seeds the public sound font library from <c>synths/library/index.json</c> and the pack files its entries name.
/// Only entries whose stored document is missing or has another content digest are written: first the samples
/// their zones use, inserted if not yet stored, then the preset documents with their zone tables. Writes go in
/// batches, each retried once.
/// </summary>
public class SoundFontLibrarySeed : DataSeed
{
    /// <summary>Samples are written this many to a transaction.</summary>
    public const int SampleBatch = 500;

    /// <summary>Documents per transaction.</summary>
    public const int DocumentBatch = 50;

    /// <summary>
    /// Reads a resource's text by path. When <c>null</c>, the text is read from the app's asset storage.
    /// </summary>
    public System.Func<string, string>? Resources { get; set; }

    private string? Read(string path)
    {
        return Resources == null
            ? Context.App.Storage.Assets.GetResourceText(path)
            : Resources(path);
    }

    /// <inheritdoc />
    protected override void Stub()
    {
    }

    /// <inheritdoc />
    protected override async Task Exec()
    {
        string? text = Read("synths/library/index.json");
        if (string.IsNullOrWhiteSpace(text))
        {
            ZContexts.Warning(Log, "[SEED] {Path} is missing; the catalog library is not seeded",
                "synths/library/index.json");
            return;
        }

        List<SoundFontLibraryEntry> entries = ZJson.DeserializeObject<List<SoundFontLibraryEntry>>(Context, text);

        // The stored public documents' content digests; only the id and digest are read, not the documents.
        var digests = await ZContexts.QueryFor<SoundFont>(Context, null, DataModelTracking.Full)
            .Filter(s => s.UserId == null)
            .Choose(s => new SoundFontDigest { Id = s.Id, ContentDigest = s.ContentDigest })
            .LoadScalarsAsync(Context);
        // Keys compare ordinally, so ids differing only in case are distinct entries; a duplicate
        // id among stored documents makes ToDictionary throw.
        Dictionary<string, string?> onDisk = digests.ToDictionary(s => s.Id, s => s.ContentDigest, StringComparer.Ordinal);

        // The entries whose stored document is missing or has another digest.
        List<SoundFontLibraryEntry> changed = entries
            .Where(e => !onDisk.TryGetValue(e.SynthFileId, out string? digest) || digest != e.Digest)
            .ToList();
        // Nothing changed: no pack is read and nothing is written, so a rerun over an unchanged
        // index costs one digest query.
        if (changed.Count == 0)
        {
            return;
        }

        // One file per pack, read on demand and kept, since several entries may share a pack.
        var files = new Dictionary<string, SoundFontLibraryFile>(StringComparer.Ordinal);

        SoundFontLibraryFile Pack(string name)
        {
            if (files.TryGetValue(name, out SoundFontLibraryFile? @file))
            {
                return @file;
            }

            string text = Read(SoundFontLibrary.FileResourcePath(name))
                ?? throw new InvalidOperationException($"{SoundFontLibrary.FileResourcePath(name)} is missing");
            // Packs are cached by name, so an entry sharing a pack with an earlier one reuses the
            // parsed file instead of reading it again.
            return files[name] = ZJson.DeserializeObject<SoundFontLibraryFile>(Context, text);
        }

        var documents = new List<(SoundFontLibraryFile Pack, SoundFontLibraryPreset Preset)>();
        var referenced = new HashSet<string>(StringComparer.Ordinal);
        foreach (SoundFontLibraryEntry entry in changed)
        {
            SoundFontLibraryFile pack = Pack(entry.FileName);
            // Single throws when the pack holds no preset with this id, or more than one, so an
            // index entry naming the wrong pack stops the seed before any write.
            SoundFontLibraryPreset preset = pack.Presets
                .Single(p => p.SynthFileId == entry.SynthFileId);
            documents.Add((pack, preset));

            foreach (SoundFontZoneInput zone in preset.Zones)
            {
                referenced.Add(zone.SampleId);
            }
        }

        // The samples by id, from the packs that hold them.
        var samples = new Dictionary<string, (SoundFontLibraryFile Pack, SoundFontLibrarySample Sample)>(StringComparer.Ordinal);

        void AddSamples(SoundFontLibraryFile @file)
        {
            foreach (SoundFontLibrarySample sample in @file.Samples)
            {
                // A sample held by several packs keeps the last pack added, so its license and
                // source file come from that pack.
                samples[SoundFontLibrary.SampleId(sample.Sha256)] = (@file, sample);
            }
        }

        List<SoundFontLibraryFile> distinct = files.Values.ToList();
        foreach (SoundFontLibraryFile @file in distinct)
        {
            AddSamples(@file);
        }

        // Packs of unchanged entries are read only when a changed preset uses a sample they alone
        // hold; otherwise only the changed entries' packs are parsed.
        if (referenced.Any(id => !samples.ContainsKey(id)))
        {
            // Some zones use samples of packs not read yet: read the library's remaining packs as well.
            foreach (string name in entries.Select(e => e.FileName).Distinct(StringComparer.Ordinal)
                         .Where(n => !files.ContainsKey(n)))
            {
                AddSamples(Pack(name));
            }
        }

        string[] missing = referenced.Where(id => !samples.ContainsKey(id)).ToArray();
        // Failing here, before the first batch, means a broken reference writes nothing rather
        // than leaving documents with dangling zones.
        if (missing.Length > 0)
        {
            throw new InvalidOperationException(
                $"{missing.Length} library sample(s) have no home file, e.g. {missing[0]}");
        }

        // The samples go first, so the documents' zones only reference stored samples.
        string[] ids = referenced.OrderBy(id => id, StringComparer.Ordinal).ToArray();
        for (int start = 0; start < ids.Length; start += SampleBatch)
        {
            // With 1,200 ids the batches hold 500, 500 and 200; ordinal ordering keeps batch
            // contents stable between runs.
            string[] batch = ids.Skip(start).Take(SampleBatch).ToArray();
            await Retrying(() => InsertMissingSamples(batch, samples));
        }

        // Then the documents, only once their samples exist.
        for (int start = 0; start < documents.Count; start += DocumentBatch)
        {
            List<(SoundFontLibraryFile Pack, SoundFontLibraryPreset Preset)> batch =
                documents.Skip(start).Take(DocumentBatch).ToList();
            // Each document batch is its own save, so an earlier batch stays written if a later
            // one fails both tries.
            await Retrying(() => UpsertDocuments(batch));
        }

        ZContexts.Information(Log, "[SEED] SoundFontLibrarySeed wrote {Presets} preset(s), checked {Samples} sample(s)",
            documents.Count, ids.Length);
    }

    private sealed class SoundFontDigest
    {
        public string Id { get; set; } = "";

        public string? ContentDigest { get; set; }
    }

    /// <summary>
    /// Runs a batch write; if it fails, rolls back any pending changes and runs it once more.
    /// </summary>
    private async Task Retrying(Func<Task> write)
    {
        try
        {
            await write();
        }
        catch (Exception exception)
        {
            ZContexts.Warning(Log, exception, "[SEED] SoundFontLibrarySeed batch conflicted; retrying once");
            // Changes left by the failed attempt are discarded first, so the second attempt does
            // not save them again alongside its own.
            if (Context.Data.HasChanges)
            {
                Context.Data.Rollback();
            }

            // A second failure propagates and ends the seed; there is no third try.
            await write();
        }
    }

    /// <summary>
    /// Inserts the <paramref name="batch"/> samples that are not stored yet, as public rows; samples already stored
    /// are left as they are.
    /// </summary>
    private async Task InsertMissingSamples(string[] batch,
        Dictionary<string, (SoundFontLibraryFile Pack, SoundFontLibrarySample Sample)> samples)
    {
        // Rereading which ids exist inside the batch lets a retry or a concurrent seed skip
        // samples that were stored in the meantime.
        List<string> present = await ZContexts.QueryFor<SoundFontSample>(Context, null, DataModelTracking.Full)
            .FilterKeyIn("Id", batch)
            .Choose(s => s.Id)
            .LoadScalarsAsync(Context);
        var existing = new HashSet<string>(present, StringComparer.Ordinal);

        SoundFontSample[] missing = batch.Where(id => !existing.Contains(id))
            .Select(id =>
            {
                (SoundFontLibraryFile pack, SoundFontLibrarySample sample) = samples[id];
                return new SoundFontSample
                {
                    Context = Context,
                    Id = id,
                    UserId = null,

                    Name = sample.Name,
                    Sha256 = sample.Sha256,

                    // A sample inherits its file's terms unless it has recorded its own.
                    License = sample.License ?? pack.License,
                    AttributionLine = sample.License == null ? pack.AttributionLine : sample.AttributionLine,

                    SampleRate = sample.SampleRate,
                    FrameCount = sample.FrameCount,
                    OriginalPitch = sample.OriginalPitch,
                    PitchCorrection = (sbyte)sample.PitchCorrection,
                    LoopStart = sample.LoopStart,
                    LoopEnd = sample.LoopEnd,

                    SourceFileId = pack.SourceFileId,
                    SourceSampleIndex = (ushort)sample.SampleIndex,
                    Channel = sample.Channel,
                    LinkedSampleId = sample.LinkedSha256 == null ? null : SoundFontLibrary.SampleId(sample.LinkedSha256),

                    CreatedAt = ZEnv.Now,
                    UpdatedAt = ZEnv.Now,
                };
            })
            .ToArray();
        if (missing.Length == 0)
        {
            return;
        }

        await Context.Data.AddAsync(missing);
        await Context.Data.SaveAsync();
    }

    /// <summary>
    /// Upserts the <paramref name="batch"/> of documents: a new one is added, a changed one takes the content; either
    /// way its zone table is made exactly the set being written, by updating what already exists, adding what is new
    /// and removing what the preset no longer has.
    /// </summary>
    private async Task UpsertDocuments(List<(SoundFontLibraryFile Pack, SoundFontLibraryPreset Preset)> batch)
    {
        string[] docIds = batch.Select(b => b.Preset.SynthFileId).ToArray();

        Dictionary<string, SoundFont> docs = (await ZContexts.QueryFor<SoundFont>(Context, null, DataModelTracking.Full)
                .FilterKeyIn("Id", docIds)
                .LoadDataModelsAsync(Context))
            .ToDictionary(d => d.Id, StringComparer.Ordinal);

        Dictionary<string, SoundFontZone> zones = (await ZContexts.QueryFor<SoundFontZone>(Context, null, DataModelTracking.Full)
                .FilterKeyIn("SoundFontId", docIds)
                .LoadDataModelsAsync(Context))
            .ToDictionary(z => z.Id, StringComparer.Ordinal);

        List<SoundFont> added = [];
        List<SoundFontZone> addedZones = [];
        var keep = new HashSet<string>(StringComparer.Ordinal);

        foreach ((SoundFontLibraryFile pack, SoundFontLibraryPreset preset) in batch)
        {
            if (!docs.TryGetValue(preset.SynthFileId, out SoundFont? doc))
            {
                // OperationId and FileId equal the document id only for new rows; an existing
                // document keeps its stored values.
                doc = new SoundFont
                {
                    Context = Context,
                    Id = preset.SynthFileId,
                    OperationId = preset.SynthFileId,
                    UserId = null,
                    FileId = preset.SynthFileId,
                    CreatedAt = ZEnv.Now,
                };
                added.Add(doc);
            }

            doc.Name = preset.Name;
            doc.InstrumentCategory = preset.InstrumentCategory;
            doc.License = pack.License;
            doc.AttributionLine = pack.AttributionLine;
            // Setting the digest here is what lets the next run skip this document when the index
            // digest matches.
            doc.ContentDigest = preset.Digest;
            doc.UpdatedAt = ZEnv.Now;

            for (int index = 0; index < preset.Zones.Count; index++)
            {
                // Zone ids come from the document id and position, so rewriting a preset updates
                // its zones in place; with 5 zones, 0 to 4 are kept and any stored index 5 and
                // above is removed.
                string id = SoundFontLibrary.ZoneId(doc.Id, index);
                keep.Add(id);

                if (!zones.TryGetValue(id, out SoundFontZone? zone))
                {
                    zone = new SoundFontZone { Context = Context, Id = id };
                    addedZones.Add(zone);
                }

                preset.Zones[index].CopyTo(zone, doc.Id, index);
            }
        }

        // The zones a changed document no longer has.
        SoundFontZone[] obsolete = zones.Values.Where(z => !keep.Contains(z.Id)).ToArray();
        if (obsolete.Length > 0)
        {
            // Only zones of documents in this batch were loaded, so removal never touches other
            // documents' zones.
            await Context.Data.RemoveAsync(obsolete);
        }

        if (added.Count > 0)
        {
            await Context.Data.AddAsync(added.ToArray());
        }

        if (addedZones.Count > 0)
        {
            await Context.Data.AddAsync(addedZones.ToArray());
        }

        await Context.Data.SaveAsync();
    }
}
