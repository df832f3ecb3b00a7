/*
 * Exposes API mutations for a signed-in user's synthesizers: saving, forking, deleting and
 * assigning them to instruments, plus engine patches and the sound-font editor's upload and sample
 * calls. Multi-step writes run inside `ExecuteAtomic` keyed on the caller's `TuneUser`, so two
 * requests from the same user cannot interleave their count checks, operation-id lookups and
 * inserts. Creation calls accept an operation id: a retry with the same id returns the synthesizer
 * it already made, and a mismatching retry is refused. Sound-font, sample and upload calls only
 * resolve `ISoundFontEditor` or `ISoundFontSamples` and pass their arguments through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using IZ.Core.Json;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Synths
{
    /// <summary>A signed-in user's synthesizers: which saved instruments play which, the sounds they
    /// are built from, and the engine patches and sound-font samples behind them.</summary>
    public class SynthMutation : IZ.Core.Api.ZMutationBase
    {
        /// <summary>
        /// Message for a sound this client or server cannot play; used both for an old client
        /// contract and for files `SynthRules.Supports` rejects.
        /// </summary>
        const string appOutOfDate = "This sound needs the latest Chordzy app: update to use it.";
        /// <summary>
        /// Upper bound on a patch payload's UTF-8 byte count: 256 × 1024 = 262,144 bytes, reported
        /// to users as 256 KiB.
        /// </summary>
        const int maxSoundSize = 256 * 1024;
        /// <summary>
        /// Counts only the caller's live files that carry a `PatchId`, checked when a patch file is
        /// created or revived.
        /// </summary>
        const int maxPatchesPerUser = 200;
        /// <summary>
        /// Counts the caller's live synthesizers; the limit is checked by both `SaveSynth` creation
        /// and `ForkSynth`.
        /// </summary>
        const int maxSynthsPerUser = 50;

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.VirtualUser)]
        public IZResult<Veldetro.Core.Users.Instruments.UserInstrument> SetUserInstrumentSynth(
                string instrumentId, string synthId, string? shareKey = null, int? contract = null) =>
            Result<Veldetro.Core.Users.Instruments.UserInstrument>("SetUserInstrumentSynth", async p =>
            {
                // The instrument is loaded as tracked, so the assignments at the end are what get
                // persisted.
                var instrument = await DataModelLoader.LoadRequiredModelId<Veldetro.Core.Users.Instruments.UserInstrument>(Context, instrumentId, true);
                instrument.EnsureOwnership(Context.CurrentIdentity, ZUserRole.Admin);
                // `LoadVisible` takes the share key, so a link-shared synthesizer the caller does
                // not own can still be assigned.
                var synth = await SynthQuery.LoadVisible(Context, synthId, shareKey);
                if (synth.DeletedAt.HasValue)
                    throw new NotFoundZException(Context, "Synthesizer not found", null);
                // A missing `contract` counts as 0, so a client that omits it is treated as older
                // than contract 2 and is refused any synth that needs the engine contract.
                if (contract.GetValueOrDefault() < 2 && SynthRules.NeedsEngineContract(synth))
                    throw new ArgumentException(appOutOfDate);
                // Sections without a file are skipped here; only attached files are checked for
                // support.
                if (synth.Sections.Any(s => s.SynthFile != null && !SynthRules.Supports(s.SynthFile)))
                    throw new ArgumentException(appOutOfDate);
                instrument.Synthesizer = synth;
                instrument.SynthesizerId = synthId;
                return instrument;
            }, new object[] { instrumentId, synthId, shareKey });

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.Admin)]
        public IZResult<InstrumentSynthesizer> SetSynthOrder(string synthId, short publicOrder) =>
            Result<InstrumentSynthesizer>("SetSynthOrder", async p =>
            {
                var synth = await DataModelLoader.LoadRequiredModelId<InstrumentSynthesizer>(Context, synthId, true);
                // A catalog synthesizer is one with no owner that did not come from an upload,
                // which is the same group `CatalogFileIds` lists when its order is above zero.
                if (synth.UserId != null || synth.Origin == SynthOrigin.Uploaded)
                    throw new ArgumentException("Only catalog synthesizers have a public order.");
                synth.EnsureWriteOwnership(Context.CurrentIdentity, ZUserRole.Admin);
                synth.PublicOrder = publicOrder;
                return synth;
            }, new object[] { synthId, publicOrder });

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.Admin)]
        public IZResult<List<InstrumentSynthesizer>> UpdatePublicSynths() =>
            Result<List<InstrumentSynthesizer>>("UpdatePublicSynths", p =>
                SynthSeed.SavePublicSynths(Context), Array.Empty<object>());

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Create (no id) or edit one of your synthesizers: one sound file, or (inputRevision 2) up to four ordered parts")]
        public IZResult<InstrumentSynthesizer> SaveSynth(SynthInput input) =>
            Result<InstrumentSynthesizer>("SaveSynth", async p =>
            {
                // Input shape is checked before the per-user lock is taken, so malformed requests
                // never reach the database.
                SynthRules.Validate(input);
                var uid = Context.CurrentIdentity.IZUser.Id;
                // Everything below runs under the caller's `TuneUser` lock, which keeps the count
                // limit and the operation-id lookup consistent against concurrent saves.
                return await Context.Data.ExecuteAtomic<TuneUser, InstrumentSynthesizer>(TuneEnv.GetTuneUser(Context.CurrentIdentity), async owner =>
                {
                    // A revision-1 request sends only `SynthFileId`; it becomes a one-part list
                    // with no key or velocity bounds, so later steps handle both shapes the same
                    // way.
                    var parts = input.Sections ?? new List<SynthSectionInput> { new SynthSectionInput { FileId = input.SynthFileId } };
                    // Duplicates are removed so a file shared by two parts is loaded and checked
                    // once; for example, parts on files A, A, B give ids A, B.
                    var fileIds = parts.Select(s => s.FileId).Distinct(StringComparer.Ordinal).ToList();
                    // The file query is capped at four rows.
                    var files = (await DataModelLoader.LoadDataModelsAsync<InstrumentSynthFile>(DataModelLoader.Limit<InstrumentSynthFile>(DataModelLoader.Filter<InstrumentSynthFile>(
                            ZContexts.QueryFor<InstrumentSynthFile>(Context, (ResultSet)null, DataModelTracking.Full),
                            f => fileIds.Contains(f.Id)), 4), null))
                        .ToDictionary(f => f.Id, StringComparer.Ordinal);
                    foreach (var fileId in fileIds)
                    {
                        // A file id that the query did not return is reported by its id rather
                        // than as not found, whether it is absent or filtered out.
                        if (!files.TryGetValue(fileId, out var file))
                            throw new ArgumentException($"Sound '{fileId}' is not available.");
                        if (!SynthRules.Supports(file))
                            throw new ArgumentException(appOutOfDate);
                    }
                    // Resonator parts are checked for their excitation patches before the key
                    // coverage and visibility rules are applied.
                    await EnsureExcitation(parts, files);
                    if (input.Sections != null)
                    {
                        // Key coverage is only enforced for multi-part input; a missing low key
                        // counts as 0 and a missing high key as 127, so a part with no bounds
                        // covers every key.
                        var missingKey = SoundFontRules.FirstMissingKey(input.InstrumentCategory,
                            parts.Select(s => ((int)s.KeyLow.GetValueOrDefault(), (int)s.KeyHigh.GetValueOrDefault(127))));
                        if (missingKey.HasValue)
                            throw new ArgumentException($"No part plays key {missingKey}; a {input.InstrumentCategory} sound must cover it.");
                    }
                    // Visibility rules run on every distinct file, including when editing, so a
                    // private file cannot slip into a public synth through an edit.
                    await EnsureFilesAllowed(input.Visibility, files.Values.ToList(), uid);
                    // Blank or whitespace operation ids become null and disable retry detection;
                    // others are trimmed before they are stored or matched.
                    var operationId = string.IsNullOrWhiteSpace(input.OperationId) ? null : input.OperationId.Trim();

                    InstrumentSynthesizer synth;
                    if (input.Id == null)
                    {
                        // An operation id this user already used returns that synthesizer
                        // unchanged if the request matches it, which makes retries after a lost
                        // response harmless.
                        var saved = operationId == null ? null : await LoadFork(uid, operationId);
                        if (saved != null)
                            return SameSave(saved, input, parts);
                        // The limit is checked after the retry lookup, so a retry of a save that
                        // filled the last slot still succeeds.
                        if (await DataModelLoader.LoadCountAsync<InstrumentSynthesizer>(DataModelLoader.Filter<InstrumentSynthesizer>(
                                ZContexts.QueryFor<InstrumentSynthesizer>(Context, (ResultSet)null, DataModelTracking.Full),
                                s => s.UserId == uid && s.DeletedAt == null), Context) >= maxSynthsPerUser)
                            throw new ArgumentException($"You can keep at most {maxSynthsPerUser} synthesizers; delete one first.");
                        // Origin is Uploaded as soon as any file comes from a canonical upload
                        // asset, which later keeps the synth out of the catalog and from public
                        // ordering.
                        synth = new InstrumentSynthesizer
                        {
                            Id = ModelId.GenerateId(16), UserId = uid, OperationId = operationId,
                            Package = "Custom", CreatedAt = ZEnv.Now,
                            Origin = files.Values.Any(f => f.CanonicalAssetId != null) ? SynthOrigin.Uploaded : SynthOrigin.Custom
                        };
                        // Sections are placed before `AddAsync` so the new synthesizer is added
                        // together with its parts.
                        await PlaceSections(synth, parts);
                        await Context.Data.AddAsync(synth);
                    }
                    else
                    {
                        // Copied into a local before the filter lambda captures it.
                        var id = input.Id;
                        synth = await DataModelLoader.LoadDataModelAsync<InstrumentSynthesizer>(DataModelLoader.Filter<InstrumentSynthesizer>(
                                    PreFetches.Fetch<InstrumentSynthesizer, List<InstrumentSynthSection>>(
                                        ZContexts.QueryFor<InstrumentSynthesizer>(Context, (ResultSet)null, DataModelTracking.Full), s => s.Sections),
                                    s => s.Id == id), Context)
                                ?? throw new NotFoundZException(Context, "Synthesizer not found", null);
                        // Owner-less synthesizers are catalog or upload entries that users
                        // customize through `ForkSynth` instead.
                        if (synth.UserId == null)
                            throw new ArgumentException("This synthesizer can't be edited: rename it to customize your own copy.");
                        synth.EnsureWriteOwnership(Context.CurrentIdentity, ZUserRole.Admin);
                        if (synth.DeletedAt.HasValue)
                            throw new ArgumentException("This synthesizer was deleted.");
                        // Optimistic concurrency: a client that sends the revision it loaded is
                        // refused if another save has bumped it since; a client that omits it
                        // overwrites.
                        if (input.Revision.HasValue && input.Revision != synth.Revision)
                            throw new ArgumentException("This synthesizer was changed somewhere else; reload it and save again.");
                        // A single-file edit keeps every existing section with its key and
                        // velocity ranges and only swaps the file each one plays.
                        if (input.Sections == null)
                        {
                            foreach (var section in synth.Sections)
                                section.SynthFileId = parts[0].FileId;
                        }
                        else
                            await PlaceSections(synth, parts);
                    }

                    // Every save, create or edit, advances the revision that the concurrency check
                    // above compares against.
                    synth.Revision++;
                    synth.Name = input.Name;
                    // Empty descriptions are stored as null, matching how `SameSave` compares
                    // them.
                    synth.Description = string.IsNullOrEmpty(input.Description) ? null : input.Description;
                    synth.InstrumentCategory = input.InstrumentCategory;
                    synth.Visibility = input.Visibility;
                    synth.UpdatedAt = ZEnv.Now;
                    // A share key is generated once, the first time the synth leaves Private, and
                    // is kept afterwards, so links already shared keep working.
                    if (synth.Visibility != SynthVisibility.Private && synth.ShareKey == null)
                        synth.ShareKey = NewShareKey();
                    return synth;
                });
            }, new object[] { input });

        /// <summary>
        /// Rejects part combinations whose resonator excitation is not valid, judged by
        /// `SynthExcitation.Problem` on each part's engine and patch values.
        /// </summary>
        async Task EnsureExcitation(List<SynthSectionInput> parts, Dictionary<string, InstrumentSynthFile> files)
        {
            // Only resonator files with a patch need their patch values; if none are present the
            // check is skipped without a query.
            var patchIds = files.Values
                .Where(f => f.EngineKind.GetValueOrDefault() == SynthEngineKind.Resonator && f.PatchId != null)
                .Select(f => f.PatchId)
                .ToList();
            if (patchIds.Count == 0)
                return;
            // The patch query is capped at four rows.
            var patches = (await DataModelLoader.LoadDataModelsAsync<SynthPatch>(DataModelLoader.Limit<SynthPatch>(DataModelLoader.Filter<SynthPatch>(
                    ZContexts.QueryFor<SynthPatch>(Context, (ResultSet)null, DataModelTracking.Full),
                    x => patchIds.Contains(x.Id)), 4), null))
                .ToDictionary(x => x.Id, StringComparer.Ordinal);

            // Yields null for a file with no patch id or whose patch was not loaded, and otherwise
            // the deserialized value list of its stored payload.
            IReadOnlyList<int>? PatchValues(InstrumentSynthFile f) =>
                f.PatchId == null || !patches.TryGetValue(f.PatchId, out var patch)
                    ? null
                    : ZJson.DeserializeObject<SynthPatchValues>(Context, patch.Payload)?.Values;

            // Parts are passed in ascending low-key order (missing low key as 0), the same order
            // `PlaceSections` gives the stored sections.
            var problem = SynthExcitation.Problem(parts
                .OrderBy(s => s.KeyLow.GetValueOrDefault())
                .Select(s => (SynthRules.EngineOf(files[s.FileId]), PatchValues(files[s.FileId])))
                .ToList());
            if (problem != null)
                throw new ArgumentException(problem);
        }

        /// <summary>
        /// Writes the input parts onto the synth's sections, reusing existing section rows by
        /// position and deleting extras so section ids stay stable across edits.
        /// </summary>
        async Task PlaceSections(InstrumentSynthesizer synth, List<SynthSectionInput> parts)
        {
            // Parts are sorted by low key so that `Order` 0 is the lowest range; a part without a
            // low key sorts as 0.
            var ordered = parts.OrderBy(s => s.KeyLow.GetValueOrDefault()).ToList();
            var existing = synth.Sections.OrderBy(s => s.Order).ToList();
            for (var i = 0; i < ordered.Count; i++)
            {
                var part = ordered[i];
                // Existing sections are matched by position in their current order. For example,
                // with 3 existing and 2 input parts, sections 0 and 1 are overwritten and section
                // 2 is removed below.
                var section = i < existing.Count
                    ? existing[i]
                    : new InstrumentSynthSection { Id = ModelId.GenerateId(16), SynthId = synth.Id };
                section.Order = (ushort)i;
                section.SynthFileId = part.FileId;
                section.MinSemitone = part.KeyLow;
                section.MaxSemitone = part.KeyHigh;
                section.VelocityLow = part.VelocityLow;
                section.VelocityHigh = part.VelocityHigh;
                section.Transpose = part.Transpose;
                // A gain of exactly 1 is stored as null, so unit gain and no gain are stored the
                // same way.
                section.Gain = part.Gain == 1f ? null : part.Gain;
                // Only newly created sections are added; reused ones are already in the
                // collection.
                if (i >= existing.Count)
                    synth.Sections.Add(section);
            }
            // Taken as an array before removal so the collection is not changed while it is
            // enumerated.
            var removed = existing.Skip(ordered.Count).ToArray();
            foreach (var section in removed)
                synth.Sections.Remove(section);
            // The database delete is only issued when sections were actually dropped.
            if (removed.Length != 0)
                await Context.Data.RemoveAsync(removed);
        }

        /// <summary>
        /// Decides whether a retried create with a used operation id is the same request; returns
        /// the saved synth if so and otherwise refuses.
        /// </summary>
        static InstrumentSynthesizer SameSave(InstrumentSynthesizer saved, SynthInput input, List<SynthSectionInput> parts)
        {
            // Stored sections are read through `KeyLow`, `KeyHigh`, `VelocityMin`, `VelocityMax`
            // and `LinearGain`, and compared as tuples in `Order` order.
            var savedParts = saved.Sections
                .OrderBy(s => s.Order)
                .Select<InstrumentSynthSection, (string, int, int, int, int, short, float)>(s =>
                    (s.SynthFileId, s.KeyLow, s.KeyHigh, s.VelocityMin, s.VelocityMax, s.Transpose, s.LinearGain));
            // Input parts are normalized with the defaults the stored side reports: keys 0 to 127,
            // velocities 0 to 127 and gain 1, then sorted by low key like `PlaceSections`.
            var inputParts = parts
                .OrderBy(s => s.KeyLow.GetValueOrDefault())
                .Select<SynthSectionInput, (string, int, int, int, int, short, float)>(s =>
                    (s.FileId, s.KeyLow.GetValueOrDefault(), s.KeyHigh.GetValueOrDefault(127),
                     s.VelocityLow.GetValueOrDefault(), s.VelocityHigh.GetValueOrDefault(127),
                     s.Transpose, s.Gain.GetValueOrDefault(1f)));
            // A synth with a `SourceSynthId` was made by `ForkSynth`, so reusing a fork's
            // operation id for a save is refused even if every field happens to match.
            if (saved.SourceSynthId != null || saved.Name != input.Name
                || saved.Description != (string.IsNullOrEmpty(input.Description) ? null : input.Description)
                || saved.InstrumentCategory != input.InstrumentCategory || saved.Visibility != input.Visibility
                || !savedParts.SequenceEqual(inputParts))
                throw new ArgumentException("That operation id already made a different synthesizer; retry with a new id.");
            return saved;
        }

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Customize a synthesizer: a new private one of your own under a different name. The original is unchanged")]
        public IZResult<InstrumentSynthesizer> ForkSynth(string sourceId, string newName, string operationId, string? shareKey = null) =>
            Result<InstrumentSynthesizer>("ForkSynth", async p =>
            {
                var uid = Context.CurrentIdentity.IZUser.Id;
                // A null id becomes empty and then fails the length check, so a fork always
                // carries an operation id.
                var op = (operationId ?? "").Trim();
                if (op.Length < 1 || op.Length > 64)
                    throw new ArgumentException("A fork needs an operation id of 1–64 characters, so a retry cannot make a second one.");
                return await Context.Data.ExecuteAtomic<TuneUser, InstrumentSynthesizer>(TuneEnv.GetTuneUser(Context.CurrentIdentity), async owner =>
                {
                    // A retry with a used operation id returns the earlier fork when source and
                    // name match, and that happens before the source is reloaded, so it works even
                    // if the source is gone since.
                    var existing = await LoadFork(uid, op);
                    if (existing != null)
                        return SameFork(existing, sourceId, newName);
                    var source = await SynthQuery.LoadVisible(Context, sourceId, shareKey);
                    if (source.DeletedAt.HasValue)
                        throw new NotFoundZException(Context, "Synthesizer not found", null);
                    // `SynthRules.ForkName` produces the stored name from the requested name and
                    // the source's name.
                    var name = SynthRules.ForkName(newName, source.Name);
                    var files = source.Sections.Select(s => s.SynthFile).ToList();
                    // A forkable source has one to four sections, each with its file loaded;
                    // anything else is refused before any rights are checked.
                    if (files.Count < 1 || files.Count > 4 || files.Any(f => f == null))
                        throw new ArgumentException("This synthesizer cannot be customized.");
                    var held = await SynthAccess.HeldAssetIds(Context, uid);
                    // Only files with no owner and no upload asset can count as catalog files, so
                    // only those are looked up.
                    var catalog = await CatalogFileIds(files.Where(f => f.UserId == null && f.CanonicalAssetId == null).Select(f => f.Id).ToList());
                    foreach (var file in files)
                    {
                        var heldUpload = file.CanonicalAssetId != null && held.Contains(file.CanonicalAssetId);
                        // Each file is judged as if the fork were Private, because forks are
                        // always created Private.
                        if (!SynthRules.FileAllowedFor(SynthVisibility.Private, file, uid, catalog.Contains(file.Id), heldUpload))
                            throw new ArgumentException($"'{file.Name}' is not available to customize.");
                    }
                    if (await DataModelLoader.LoadCountAsync<InstrumentSynthesizer>(DataModelLoader.Filter<InstrumentSynthesizer>(
                            ZContexts.QueryFor<InstrumentSynthesizer>(Context, (ResultSet)null, DataModelTracking.Full),
                            s => s.UserId == uid && s.DeletedAt == null), Context) >= maxSynthsPerUser)
                        throw new ArgumentException($"You can keep at most {maxSynthsPerUser} synthesizers; delete one first.");

                    // The fork keeps the source's origin and records the source id and revision it
                    // was copied from; its own revision starts at 1.
                    var fork = new InstrumentSynthesizer
                    {
                        Id = ModelId.GenerateId(16), UserId = uid, OperationId = op, Package = "Custom",
                        Name = name, Description = source.Description, InstrumentCategory = source.InstrumentCategory,
                        Visibility = SynthVisibility.Private, Origin = source.Origin,
                        SourceSynthId = source.Id, SourceRevision = source.Revision, Revision = 1,
                        CreatedAt = ZEnv.Now, UpdatedAt = ZEnv.Now
                    };
                    // Sections are copied field by field with fresh ids, so later edits to the
                    // fork never touch the source's rows.
                    foreach (var section in source.Sections)
                        fork.Sections.Add(new InstrumentSynthSection
                        {
                            Id = ModelId.GenerateId(16), SynthId = fork.Id, SynthFileId = section.SynthFileId, Order = section.Order,
                            MinSemitone = section.MinSemitone, MaxSemitone = section.MaxSemitone,
                            VelocityLow = section.VelocityLow, VelocityHigh = section.VelocityHigh,
                            Transpose = section.Transpose, Gain = section.Gain
                        });
                    await Context.Data.AddAsync(fork);
                    return fork;
                });
            }, new object[] { sourceId, newName, operationId, shareKey });

        /// <summary>The synth a creation operation of this user already made, with its parts and their sounds.</summary>
        Task<InstrumentSynthesizer?> LoadFork(string uid, string op) =>
            DataModelLoader.LoadDataModelAsync<InstrumentSynthesizer>(DataModelLoader.Filter<InstrumentSynthesizer>(
                    PreFetches.ThenFetch<InstrumentSynthesizer, InstrumentSynthSection, InstrumentSynthFile>(
                        PreFetches.Fetch<InstrumentSynthesizer, List<InstrumentSynthSection>>(
                            ZContexts.QueryFor<InstrumentSynthesizer>(Context, (ResultSet)null, DataModelTracking.Full), s => s.Sections),
                        s => s.SynthFile),
                    s => s.UserId == uid && s.OperationId == op), Context);

        /// <summary>
        /// The name is matched against the trimmed request name; a different source or name means
        /// the operation id was reused for another fork.
        /// </summary>
        static InstrumentSynthesizer SameFork(InstrumentSynthesizer fork, string sourceId, string newName)
        {
            if (fork.SourceSynthId != sourceId || fork.Name != (newName ?? "").Trim())
                throw new ArgumentException("That operation id already made a different synthesizer; retry with a new id.");
            return fork;
        }

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Remove an uploaded synthesizer from your account; your customized copies keep playing")]
        public IZResult<SynthUpload> RemoveSynthUpload(string synthId) =>
            Result<SynthUpload>("RemoveSynthUpload", async p =>
            {
                var uid = Context.CurrentIdentity.IZUser.Id;
                // Only the caller's own membership row is found, so one user removing an upload
                // does not affect anyone else's membership.
                var membership = await DataModelLoader.LoadDataModelAsync<SynthUpload>(DataModelLoader.Filter<SynthUpload>(
                                     ZContexts.QueryFor<SynthUpload>(Context, (ResultSet)null, DataModelTracking.Full),
                                     u => u.SynthId == synthId && u.UserId == uid), Context)
                                 ?? throw new NotFoundZException(Context, "Synthesizer not found", null);
                // Removing twice returns the already-deleted row without changing anything.
                if (membership.DeletedAt.HasValue)
                    return membership;
                membership.DeletedAt = ZEnv.Now;
                // The caller's instruments that play this synthesizer are detached, so they fall
                // back to having no synthesizer.
                var played = await DataModelLoader.LoadDataModelsAsync<Veldetro.Core.Users.Instruments.UserInstrument>(DataModelLoader.Filter<Veldetro.Core.Users.Instruments.UserInstrument>(
                    ZContexts.QueryFor<Veldetro.Core.Users.Instruments.UserInstrument>(Context, (ResultSet)null, DataModelTracking.Full),
                    i => i.UserId == uid && i.SynthesizerId == synthId), null);
                foreach (var i in played)
                {
                    i.SynthesizerId = null;
                    i.Synthesizer = null;
                }
                // Saved explicitly here, as this method is not wrapped in `ExecuteAtomic`.
                await Context.Data.SaveAsync();
                return membership;
            }, new object[] { synthId });

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Soft-delete one of your synthesizers. Other people's instruments keep playing it")]
        public IZResult<InstrumentSynthesizer> DeleteSynth(string id) =>
            Result<InstrumentSynthesizer>("DeleteSynth", async p =>
            {
                var synth = await DataModelLoader.LoadModelId<InstrumentSynthesizer>(Context, id, true)
                            ?? throw new NotFoundZException(Context, "Synthesizer not found", null);
                // Owner-less synthesizers cannot be deleted here; only owned ones pass.
                if (synth.UserId == null)
                    throw new ArgumentException("Catalog synthesizers are curated, not deleted.");
                synth.EnsureWriteOwnership(Context.CurrentIdentity, ZUserRole.Admin);
                // Deleting an already-deleted synth returns it untouched, so `UpdatedAt` keeps its
                // first deletion time.
                if (!synth.DeletedAt.HasValue)
                {
                    synth.DeletedAt = ZEnv.Now;
                    // `UpdatedAt` takes the same instant as `DeletedAt`.
                    synth.UpdatedAt = synth.DeletedAt;
                    // Instruments are detached for the synth's owner, which is not the caller when
                    // an admin deletes it; other users' instruments keep the reference, as the
                    // docs promise.
                    var ownerId = synth.UserId;
                    var played = await DataModelLoader.LoadDataModelsAsync<Veldetro.Core.Users.Instruments.UserInstrument>(DataModelLoader.Filter<Veldetro.Core.Users.Instruments.UserInstrument>(
                        ZContexts.QueryFor<Veldetro.Core.Users.Instruments.UserInstrument>(Context, (ResultSet)null, DataModelTracking.Full),
                        i => i.UserId == ownerId && i.SynthesizerId == id), null);
                    foreach (var i in played)
                    {
                        i.SynthesizerId = null;
                        i.Synthesizer = null;
                    }
                    await Context.Data.SaveAsync();
                }
                return synth;
            }, new object[] { id });

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Save an editable sound (null id creates): persists its zones, then composes and publishes its file")]
        public IZResult<SoundFont> SaveSoundFont(SoundFontInput input) =>
            Result<SoundFont>("SaveSoundFont", async p =>
                await ZContexts.GetRequiredService<ISoundFontEditor>(Context).Save(Context, input), new object[] { input });

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Soft-delete one of your sounds; refused while a live synth plays it")]
        public IZResult<SoundFont> DeleteSoundFont(string id) =>
            Result<SoundFont>("DeleteSoundFont", async p =>
                await ZContexts.GetRequiredService<ISoundFontEditor>(Context).Delete(Context, id), new object[] { id });

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Reserve a five-minute upload of a WAV sample or an .sf2 for the SoundFont editor; a WAV you already uploaded returns no URL")]
        public IZResult<ScoreVersionGrant> RequestSoundFontUpload(WebPageMediaKind kind, string contentType, string sha256, long length, string operationId) =>
            Result<ScoreVersionGrant>("RequestSoundFontUpload", async p =>
                await ZContexts.GetRequiredService<ISoundFontSamples>(Context).RequestUpload(Context, kind, contentType, sha256, length, operationId),
                new object[] { kind, contentType, sha256, length, operationId });

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Verify an uploaded WAV (it becomes one of your samples, Reserved unless you choose a license) or SoundFont (.sf2, .sf3, .sfogg, .dls); a converted file whose report lists losses is held once you pass that report's hash")]
        public IZResult<SoundFontUpload> CompleteSoundFontUpload(string uploadId, string? name = null, License? license = null, string? attributionLine = null, string? acceptedReportSha256 = null) =>
            Result<SoundFontUpload>("CompleteSoundFontUpload", async p =>
                await ZContexts.GetRequiredService<ISoundFontSamples>(Context).CompleteUpload(Context, uploadId, name, license, attributionLine, acceptedReportSha256),
                new object[] { uploadId, name, license, attributionLine, acceptedReportSha256 });

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Change the license and credit line of one of your samples")]
        public IZResult<SoundFontSample> SetSoundFontSampleLicense(string id, License license, string? attributionLine = null) =>
            Result<SoundFontSample>("SetSoundFontSampleLicense", async p =>
                await ZContexts.GetRequiredService<ISoundFontSamples>(Context).SetLicense(Context, id, license, attributionLine),
                new object[] { id, license, attributionLine });

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Open a library or public sound, or your uploaded .sf2, in the sound editor as a new unsaved sound of your own samples")]
        public IZResult<SoundFontExtract> ExtractSoundFont(string fileId, string uploadId, int bank, int preset) =>
            Result<SoundFontExtract>("ExtractSoundFont", async p =>
                await ZContexts.GetRequiredService<ISoundFontSamples>(Context).Extract(Context, fileId, uploadId, bank, preset),
                new object[] { fileId, uploadId, bank, preset });

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Delete one of your samples; refused while one of your sounds uses it")]
        public IZResult<SoundFontSample> DeleteSoundFontSample(string id) =>
            Result<SoundFontSample>("DeleteSoundFontSample", async p =>
                await ZContexts.GetRequiredService<ISoundFontSamples>(Context).Delete(Context, id), new object[] { id });

        /// <summary>
        /// Checks every file against the requested visibility and, on refusal, picks the most
        /// specific message it can.
        /// </summary>
        async Task EnsureFilesAllowed(SynthVisibility visibility, List<InstrumentSynthFile> files, string uid)
        {
            // Catalog lookup is limited to owner-less, non-upload files.
            var catalog = await CatalogFileIds(files.Where(f => f.UserId == null && f.CanonicalAssetId == null).Select(f => f.Id).ToList());
            // Held upload assets are only queried when at least one file is an upload.
            var held = files.Any(f => f.CanonicalAssetId != null)
                ? await SynthAccess.HeldAssetIds(Context, uid)
                : new HashSet<string>();
            foreach (var file in files)
            {
                var heldUpload = file.CanonicalAssetId != null && held.Contains(file.CanonicalAssetId);
                if (!SynthRules.FileAllowedFor(visibility, file, uid, catalog.Contains(file.Id), heldUpload))
                {
                    // The caller's own live file that is not public enough gets advice to publish
                    // it or link-share the synth.
                    if (visibility == SynthVisibility.Public && file.UserId == uid && !file.DeletedAt.HasValue)
                        throw new ArgumentException($"'{file.Name}' is not public: make the sound public first, or keep the synth link-shared.");
                    // An upload held in the caller's account can only be played by a private
                    // synth.
                    if (heldUpload)
                        throw new ArgumentException($"'{file.Name}' is an upload in your account: synths that play it stay private.");
                    // Any other refusal names the file id and nothing more.
                    throw new ArgumentException($"Sound '{file.Id}' is not available for this synthesizer.");
                }
            }
        }

        /// <summary>Of the given files, those that a listed catalog synthesizer plays.</summary>
        async Task<HashSet<string>> CatalogFileIds(List<string> fileIds)
        {
            // An empty list returns an empty set without querying.
            if (fileIds.Count == 0)
                return new HashSet<string>(StringComparer.Ordinal);
            // A file counts as catalog only when some section of a listed catalog synthesizer
            // plays it: no owner, `PublicOrder` above zero and not from an upload.
            var ids = await DataModelLoader.LoadScalarsAsync<string>(DataModelLoader.Choose<InstrumentSynthSection, string>(
                DataModelLoader.Filter<InstrumentSynthSection>(
                    ZContexts.QueryFor<InstrumentSynthSection>(Context, (ResultSet)null, DataModelTracking.Full),
                    s => fileIds.Contains(s.SynthFileId) && s.Synth.UserId == null && s.Synth.PublicOrder > 0
                         && s.Synth.Origin != SynthOrigin.Uploaded),
                s => s.SynthFileId), Context);
            return new HashSet<string>(ids, StringComparer.Ordinal);
        }

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Save an engine patch (a DX7 voice) as a private sound of your own; the same patch returns the same sound")]
        public IZResult<InstrumentSynthFile> SaveSynthPatch(SynthPatchInput input) =>
            Result<InstrumentSynthFile>("SaveSynthPatch", async p =>
            {
                var uid = Context.CurrentIdentity.IZUser.Id;
                // An engine kind with no descriptor is treated as a sound this server cannot
                // handle yet.
                var engine = SynthEngineDescriptor.For(input.EngineKind) ?? throw new ArgumentException(appOutOfDate);
                // Values are normalized against the engine before hashing, so the same patch
                // entered in different forms gives the same digest and id.
                var values = SynthPatchValues.Normalize(engine, input.Patch);
                var payload = values.ToPayload();
                // The limit applies to the normalized payload's UTF-8 byte count, not to the raw
                // input.
                if (System.Text.Encoding.UTF8.GetByteCount(payload) > maxSoundSize)
                    throw new ArgumentException($"A patch is at most {maxSoundSize / 1024} KiB.");
                var digest = values.Digest();
                // The patch id depends on engine kind, schema version and content digest, so
                // identical patches share one `SynthPatch` row across users.
                var patchId = SynthRules.PatchId(engine.Kind, engine.SchemaVersion, digest);
                var sources = new List<IAmLicensed>();
                var uploadedByCaller = new List<IAmLicensed>();
                // A source file must exist, be live and be readable by the caller; otherwise it is
                // reported as not found.
                if (!string.IsNullOrEmpty(input.SourceFileId))
                {
                    var source = await DataModelLoader.LoadModelId<InstrumentSynthFile>(Context, input.SourceFileId, false);
                    var held = await SynthAccess.HeldAssetIds(Context, uid);
                    if (source == null || source.DeletedAt != null || !SynthAccess.CanReadFile(source, uid, held))
                        throw new NotFoundZException(Context, "Sound not found", null);
                    sources.Add(source);
                    // Sources that come from an upload asset are also passed separately to the
                    // license decision.
                    if (source.CanonicalAssetId != null)
                        uploadedByCaller.Add(source);
                }

                // Undefined numeric visibility values are refused before anything is written.
                if (!Enum.IsDefined(typeof(SynthVisibility), input.Visibility))
                    throw new ArgumentException("Unknown visibility.");
                // The file id depends on the user and the patch, so saving the same patch again
                // updates one file instead of creating another.
                var fileId = SynthRules.PatchFileId(uid, patchId);
                return await Context.Data.ExecuteAtomic<TuneUser, InstrumentSynthFile>(
                    TuneEnv.GetTuneUser(Context.CurrentIdentity),
                    async owner =>
                    {
                        var existing = await DataModelLoader.LoadModelId<InstrumentSynthFile>(Context, fileId, false);
                        // The count limit only applies when the file is new or is being revived
                        // from deletion.
                        if (existing == null || existing.DeletedAt.HasValue)
                        {
                            if (await DataModelLoader.LoadCountAsync<InstrumentSynthFile>(DataModelLoader.Filter<InstrumentSynthFile>(
                                    ZContexts.QueryFor<InstrumentSynthFile>(Context, (ResultSet)null, DataModelTracking.Full),
                                    synthFile => synthFile.UserId == uid && synthFile.DeletedAt == null && synthFile.PatchId != null), Context) >= maxPatchesPerUser)
                                throw new ArgumentException($"You can keep at most {maxPatchesPerUser} engine sounds; delete one first.");
                        }
                        // A live existing file never loses visibility: it keeps its own value when
                        // that is greater in enum order than the requested one.
                        var visibility = existing != null && !existing.DeletedAt.HasValue && existing.Visibility > input.Visibility
                            ? existing.Visibility
                            : input.Visibility;
                        // The license is derived from the sources, the requested license and
                        // whether the result is visible beyond private; a refusal stops the save.
                        var decision = LicenseRules.Derive(sources, uid, input.License, visibility != SynthVisibility.Private, uploadedByCaller);
                        if (!decision.Allowed)
                            throw new ArgumentException($"This sound cannot be customized: {decision.Refusal}");
                        // Credit lines of the caller's own sources are split on "; " and merged in
                        // without duplicates, in addition to the lines the license decision
                        // produced.
                        foreach (var attribution in sources.OfType<InstrumentSynthFile>().Where(synthFile => synthFile.UserId == uid && !string.IsNullOrWhiteSpace(synthFile.AttributionLine)))
                            foreach (var line in attribution.AttributionLine!.Split(new[] { "; " }, StringSplitOptions.RemoveEmptyEntries))
                                if (!decision.Attributions.Contains(line))
                                    decision.Attributions.Add(line);

                        // The shared patch row is inserted only if absent, so concurrent or
                        // repeated saves of one patch do not collide.
                        await Context.Data.InsertIfAbsentAsync(new SynthPatch
                        {
                            Context = Context, Id = patchId, EngineKind = engine.Kind,
                            SchemaVersion = engine.SchemaVersion, ContentDigest = digest,
                            Payload = payload, CreatedAt = ZEnv.Now
                        });
                        if (existing == null)
                        {
                            existing = new InstrumentSynthFile
                            {
                                Context = Context, Id = fileId, UserId = uid, CreatedAt = ZEnv.Now,
                                FileName = $"patches/{digest[..40]}", Extension = engine.Kind.ToString().ToLowerInvariant()
                            };
                            await Context.Data.AddAsync(existing);
                        }
                        // Clearing `DeletedAt` revives a previously deleted file under the same
                        // id.
                        existing.DeletedAt = null;
                        existing.Visibility = visibility;
                        existing.EngineKind = engine.Kind;
                        existing.FormatVersion = engine.SchemaVersion;
                        existing.PatchId = patchId;
                        existing.Name = values.Name;
                        existing.InstrumentCategory = input.InstrumentCategory;
                        existing.License = decision.License;
                        // Credit lines are stored joined by "; ", the same separator they are
                        // split on above, or null when there are none.
                        existing.AttributionLine = decision.Attributions.Count == 0 ? null : string.Join("; ", decision.Attributions);
                        existing.ByteLength = System.Text.Encoding.UTF8.GetByteCount(payload);
                        existing.UpdatedAt = ZEnv.Now;
                        return existing;
                    });
            }, new object[] { input });

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Upload a Chordzy patch file: everyone who uploads the same patch gets the same read-only synthesizer in their account")]
        public IZResult<InstrumentSynthesizer> UploadSynthPatch(string package) =>
            Result<InstrumentSynthesizer>("UploadSynthPatch", async p =>
            {
                _ = Context.CurrentIdentity.IZUser.Id;
                // A null package is read as an empty string.
                var (engine, values) = SynthPatchPackage.Read(package ?? "");
                var payload = values.ToPayload();
                var digest = values.Digest();
                var patchId = SynthRules.PatchId(engine.Kind, engine.SchemaVersion, digest);
                // Asset, synth and file ids are derived from the digest alone, so every user
                // uploading the same patch lands on the same rows.
                var assetId = SynthRules.CanonicalAssetId(digest);
                var synthId = SynthRules.CanonicalSynthId(digest, 0, 0);
                // The shared asset is created only on first upload; later uploads reuse it.
                var asset = await DataModelLoader.LoadModelId<SynthAsset>(Context, assetId, false)
                            ?? await CreatePatchAsset(engine, values, payload, digest, patchId);
                // Only the membership grant runs under the caller's lock; asset creation is shared
                // across users and handles its own races.
                await Context.Data.ExecuteAtomic<TuneUser, bool>(TuneEnv.GetTuneUser(Context.CurrentIdentity), async owner =>
                {
                    await SynthAccess.GrantMemberships(Context, owner.Id, asset, new List<string> { synthId });
                    return true;
                });
                // The synthesizer is returned through `LoadVisible` with no share key.
                return await SynthQuery.LoadVisible(Context, synthId, null);
            }, new object[] { package });

        /// <summary>
        /// Creates the shared rows for a first upload: the patch, its asset, a file and an
        /// owner-less Uploaded synthesizer with one section.
        /// </summary>
        async Task<SynthAsset> CreatePatchAsset(SynthEngineDescriptor engine, SynthPatchValues values, string payload, string digest, string patchId)
        {
            // The patch row may already exist from `SaveSynthPatch`, hence insert-if-absent.
            await Context.Data.InsertIfAbsentAsync(new SynthPatch
            {
                Context = Context, Id = patchId, EngineKind = engine.Kind, SchemaVersion = engine.SchemaVersion,
                ContentDigest = digest, Payload = payload, CreatedAt = ZEnv.Now
            });
            var byteLength = System.Text.Encoding.UTF8.GetByteCount(payload);
            var asset = new SynthAsset
            {
                Context = Context, Id = SynthRules.CanonicalAssetId(digest), Kind = SynthAssetKind.Patch,
                Format = engine.Kind.ToString().ToLowerInvariant(), FormatVersion = engine.SchemaVersion.ToString(System.Globalization.CultureInfo.InvariantCulture),
                Sha256 = digest, ByteLength = byteLength, ParserVersion = 1, StorageKey = patchId,
                CreatedAt = ZEnv.Now, UpdatedAt = ZEnv.Now
            };
            var file = new InstrumentSynthFile
            {
                Context = Context, Id = SynthRules.CanonicalFileId(digest, 0, 0), CanonicalAssetId = asset.Id, Name = values.Name,
                FileName = $"patches/{digest[..40]}", Extension = asset.Format, EngineKind = engine.Kind,
                FormatVersion = engine.SchemaVersion, PatchId = patchId, InstrumentCategory = InstrumentCategory.Synth,
                License = License.Reserved, Visibility = SynthVisibility.Private, Sha256 = digest,
                ByteLength = byteLength, CreatedAt = ZEnv.Now, UpdatedAt = ZEnv.Now
            };
            // `PublicOrder` 0 and Uploaded origin keep this synthesizer out of the catalog that
            // `CatalogFileIds` recognizes.
            var synthesizer = new InstrumentSynthesizer
            {
                Context = Context, Id = SynthRules.CanonicalSynthId(digest, 0, 0), UserId = null, Origin = SynthOrigin.Uploaded,
                Package = "Uploaded", Name = values.Name, InstrumentCategory = InstrumentCategory.Synth,
                Visibility = SynthVisibility.Private, PublicOrder = 0, CreatedAt = ZEnv.Now, UpdatedAt = ZEnv.Now
            };
            synthesizer.Sections.Add(new InstrumentSynthSection { Context = Context, Id = SynthRules.CanonicalSectionId(digest, 0, 0), SynthId = synthesizer.Id, SynthFileId = file.Id });
            try
            {
                // Asset, file and synthesizer are added and saved together.
                await Context.Data.AddAsync<DataObject>(asset, file, synthesizer);
                await Context.Data.SaveAsync();
                return asset;
            }
            catch (Exception exception) when (DataRepositoryBase.IsDuplicateKey(exception))
            {
                Context.Data.Rollback();
                return await DataModelLoader.LoadModelId<SynthAsset>(Context, asset.Id, false)
                       ?? throw new InvalidOperationException("The patch could not be added; try again.");
            }
        }

        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.ConfirmedUser)]
        [IZ.Core.Data.Attributes.ApiDocs("Delete one of your engine sounds; refused while one of your synthesizers plays it")]
        public IZResult<InstrumentSynthFile> DeleteSynthPatch(string fileId) =>
            Result<InstrumentSynthFile>("DeleteSynthPatch", async p =>
            {
                var uid = Context.CurrentIdentity.IZUser.Id;
                var file = await DataModelLoader.LoadModelId<InstrumentSynthFile>(Context, fileId, false);
                // Only the caller's own patch files can be deleted; any other file reports not
                // found.
                if (file == null || file.UserId != uid || file.PatchId == null)
                    throw new NotFoundZException(Context, "Sound not found", null);
                // Deleting an already-deleted file returns it unchanged.
                if (file.DeletedAt.HasValue)
                    return file;
                // Only the caller's live synthesizers block deletion; other users' synthesizers
                // that play the file do not.
                if (await DataModelLoader.LoadCountAsync<InstrumentSynthSection>(DataModelLoader.Filter<InstrumentSynthSection>(
                        ZContexts.QueryFor<InstrumentSynthSection>(Context, (ResultSet)null, DataModelTracking.Full),
                        section => section.SynthFileId == fileId && section.Synth.UserId == uid && section.Synth.DeletedAt == null), Context) > 0)
                    throw new ArgumentException("A synthesizer of yours plays this sound; change or delete it first.");
                file.DeletedAt = ZEnv.Now;
                file.UpdatedAt = file.DeletedAt;
                await Context.Data.SaveAsync();
                return file;
            }, new object[] { fileId });

        /// <summary>
        /// Makes a share key from 16 random bytes, encoded as URL-safe Base64 without padding.
        /// </summary>
        public static string NewShareKey()
        {
            // 16 bytes is 128 bits of randomness.
            var bytes = new byte[16];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            // 16 bytes encode to 24 Base64 characters ending in "=="; trimming leaves 22, and
            // replacing '+' and '/' with '-' and '_' keeps the key usable in a URL.
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// Passes the request context to the base class; every method reads identity and data
        /// access through it.
        /// </summary>
        public SynthMutation(IZContext context) : base(context)
        {
        }
    }
}
