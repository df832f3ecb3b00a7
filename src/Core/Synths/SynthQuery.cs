using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Exceptions;
using IZ.Core.Json;
using Veldetro.Core.Api;

namespace Veldetro.Core.Synths
{
    /// <summary>Instrument Synthesizers and their sound files.</summary>
    public class SynthQuery : ZQueryBase
    {
        public const string NotFoundMessage = "Synthesizer not found";

        // Page size for library lists and the cap on a catalogue SoundFont's samples.
        public const int LibraryPageSize = 24;
        public const int LibrarySampleCap = 256;

        public SynthQuery(IZContext context) : base(context)
        {
        }

        /// <summary>
        /// The shared synthesizer library, or with mine = true the signed-in user's own synthesizers.
        /// </summary>
        public IZResult<List<InstrumentSynthesizer>> GetSynths(bool mine = false)
        {
            return Result(
                nameof(GetSynths), p => mine ? GetMySynths(Context) : GetPublicSynths(Context), mine);
        }

        /// <summary>
        /// One synthesizer the caller may see: a library entry, an own synthesizer, a public one, an unlisted one
        /// opened by its share key, or one the caller holds an upload of.
        /// </summary>
        public IZResult<InstrumentSynthesizer> GetSynth(string id, string shareKey = null)
        {
            return Result(nameof(GetSynth), async p =>
                await LoadVisible(Context, id, shareKey), id, shareKey);
        }

        /// <summary>
        /// The gallery of public user synthesizers, newest first, one page after the given cursor. Each
        /// synthesizer's sections and their files are fetched along with it.
        /// </summary>
        public IZResult<List<InstrumentSynthesizer>> GetSynthGallery(string cursor = null)
        {
            return Result(nameof(GetSynthGallery), p =>
            {
                CreatedAtCursor c = CreatedAtCursor.Read(Context, cursor);
                IPreFetched<InstrumentSynthesizer, InstrumentSynthFile> synths
                    = PreFetches.ThenFetch<InstrumentSynthesizer, InstrumentSynthSection, InstrumentSynthFile>(
                        PreFetches.Fetch<InstrumentSynthesizer, List<InstrumentSynthSection>>(
                            ZContexts.QueryFor<InstrumentSynthesizer>(Context, null, DataModelTracking.Full),
                            s => s.Sections),
                        s => s.SynthFile);
                // The paged query is rebuilt on the prefetch provider so sections and files are
                // still fetched with each page.
                return DataModelLoader.LoadDataModelsAsync(
                    new ZQueryable<InstrumentSynthesizer>(((IZQueryable)synths).QueryProvider,
                        PageGallery(synths, c?.CreatedAt, c?.Id)));
            }, cursor);
        }

        /// <summary>The gallery page of live public user synthesizers, newest first with id as the tie-break.</summary>
        public static IQueryable<InstrumentSynthesizer> PageGallery(
            IQueryable<InstrumentSynthesizer> synths, DateTime? at, string afterId)
        {
            IQueryable<InstrumentSynthesizer> page
                = synths.Where(s => s.Visibility == SynthVisibility.Public && s.DeletedAt == null
                    && s.UserId != null);
            // Both cursor parts are needed; with either missing the first page is returned.
            if (at != null && afterId != null)
            {
                // The cursor values are copied into locals so the expression tree captures plain
                // values rather than the nullable parameters.
                DateTime cursorAt = at.Value;
                string id = afterId;
                // Keyset paging: rows strictly older than the cursor, or at the same time with a
                // smaller id. With the cursor at 10:00 and id "b", a row at 10:00 with id "a"
                // comes next and "c" is skipped as already shown.
                page = page.Where(s => s.CreatedAt < cursorAt
                    || (s.CreatedAt == cursorAt && String.Compare(s.Id, id) < 0));
            }
            // The id tie-break must match the id comparison in the cursor filter, otherwise rows
            // sharing a CreatedAt could repeat or be skipped across pages.
            return page.OrderByDescending(s => s.CreatedAt).ThenByDescending(s => s.Id).Take(LibraryPageSize);
        }

        /// <summary>The visibility filter for one viewer: the shared library entries, the viewer's own
        /// synthesizers, live public user synthesizers, and live unlisted ones whose share key is given.</summary>
        public static Expression<Func<InstrumentSynthesizer, bool>> VisibleTo(string uid, string key)
        {
            // A library entry is shown regardless of DeletedAt, and the owner sees their own
            // synthesizers even when deleted; everyone else sees only live user synthesizers.
            // Uploaded library rows are excluded here and reachable only through a held upload.
            return s => (s.UserId == null && s.PublicOrder > 0 && s.Origin != SynthOrigin.Uploaded)
                || (s.UserId != null && s.UserId == uid)
                || (s.UserId != null && s.DeletedAt == null
                    && (s.Visibility == SynthVisibility.Public
                        || (s.Visibility == SynthVisibility.Unlisted && key != null && s.ShareKey == key)));
        }

        /// <summary>One synthesizer with its sections and files, if visible to the caller or held as an upload;
        /// otherwise not found.</summary>
        public static async Task<InstrumentSynthesizer> LoadVisible(
            IZContext context, string id, string shareKey)
        {
            string uid = ZContexts.CurrentUserId(context);
            // An empty share key is treated as absent, so "" cannot match a stored empty ShareKey.
            string key = String.IsNullOrEmpty(shareKey) ? null : shareKey;
            InstrumentSynthesizer synth = await DataModelLoader.LoadDataModelAsync(DataModelLoader
                .Filter(DataModelLoader.Filter(
                    PreFetches.ThenFetch<InstrumentSynthesizer, InstrumentSynthSection, InstrumentSynthFile>(
                        PreFetches.Fetch<InstrumentSynthesizer, List<InstrumentSynthSection>>(
                            ZContexts.QueryFor<InstrumentSynthesizer>(context, null, DataModelTracking.Full),
                            s => s.Sections),
                        s => s.SynthFile),
                    s => s.Id == id),
                    VisibleTo(uid, key)), context);
            if (synth != null)
                return synth;
            // The upload check runs only after the visibility query misses and only for a
            // signed-in user, so anonymous callers never reach it.
            bool granted = uid != null && await HoldsUpload(context, id, uid);
            if (granted)
                return await DataModelLoader.LoadDataModelAsync(DataModelLoader.Filter(
                    PreFetches.ThenFetch<InstrumentSynthesizer, InstrumentSynthSection, InstrumentSynthFile>(
                        PreFetches.Fetch<InstrumentSynthesizer, List<InstrumentSynthSection>>(
                            ZContexts.QueryFor<InstrumentSynthesizer>(context, null, DataModelTracking.Full),
                            s => s.Sections),
                        s => s.SynthFile),
                    s => s.Id == id && s.UserId == null && s.Origin == SynthOrigin.Uploaded),
                    context) ?? throw new NotFoundZException(context, NotFoundMessage);
            // Hidden and missing synthesizers give the same not-found error, so a caller cannot
            // tell whether an id exists.
            throw new NotFoundZException(context, NotFoundMessage);
        }

        /// <summary>Whether the user holds a live upload of the synthesizer.</summary>
        public static async Task<bool> HoldsUpload(IZContext context, string synthId, string uid)
        {
            long held = await DataModelLoader.LoadCountAsync(DataModelLoader.Filter(
                ZContexts.QueryFor<SynthUpload>(context, null, DataModelTracking.Full),
                u => u.SynthId == synthId && u.UserId == uid && u.DeletedAt == null), context);
            return held > 0;
        }

        /// <summary>
        /// The signed-in user's own uploads, newest first, one page after the given cursor, each with its synthesizer.
        /// </summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<List<SynthUpload>> GetMyUploads(string cursor = null)
        {
            return Result(nameof(GetMyUploads), p =>
            {
                string uid = Context.CurrentIdentity.IZUser.Id;
                CreatedAtCursor c = CreatedAtCursor.Read(Context, cursor);
                IPreFetched<SynthUpload, InstrumentSynthesizer> uploads = PreFetches.Fetch<SynthUpload, InstrumentSynthesizer>(
                    ZContexts.QueryFor<SynthUpload>(Context, null, DataModelTracking.Full), u => u.Synth);
                return DataModelLoader.LoadDataModelsAsync(
                    new ZQueryable<SynthUpload>(((IZQueryable)uploads).QueryProvider,
                        PageUploads(uploads, uid, c?.CreatedAt, c?.Id)));
            }, cursor);
        }

        /// <summary>The user's live upload page, newest first with id as the tie-break.</summary>
        public static IQueryable<SynthUpload> PageUploads(
            IQueryable<SynthUpload> uploads, string uid, DateTime? at, string afterId)
        {
            IQueryable<SynthUpload> live = uploads.Where(u => u.UserId == uid && u.DeletedAt == null);
            if (at != null && afterId != null)
            {
                DateTime cursorAt = at.Value;
                string id = afterId;
                // Same keyset rule as the gallery: older first, then smaller id at an equal time.
                live = live.Where(u => u.CreatedAt < cursorAt
                    || (u.CreatedAt == cursorAt && String.Compare(u.Id, id) < 0));
            }
            // The page size here is 20, not LibraryPageSize.
            return live.OrderByDescending(u => u.CreatedAt).ThenByDescending(u => u.Id).Take(20);
        }

        /// <summary>The catalogue's live files ordered by file name, bank, preset and id, at most 2048.</summary>
        public static Task<List<InstrumentSynthFile>> CatalogFiles(IZContext context)
        {
            IZQueryable<InstrumentSynthFile> files = ZContexts.QueryFor<InstrumentSynthFile>(context, null, DataModelTracking.Full);
            IQueryable<InstrumentSynthFile> page = files
                .Where(f => f.UserId == null && f.DeletedAt == null)
                .OrderBy(f => f.FileName).ThenBy(f => f.Bank).ThenBy(f => f.Preset).ThenBy(f => f.Id).Take(2048);
            return DataModelLoader.LoadDataModelsAsync(
                new ZQueryable<InstrumentSynthFile>(((IZQueryable)files).QueryProvider, page));
        }

        /// <summary>The shared library synthesizers with their sections and files, in library order.</summary>
        public static Task<List<InstrumentSynthesizer>> GetPublicSynths(IZContext context)
        {
            IPreFetched<InstrumentSynthesizer, InstrumentSynthFile> synths
                = PreFetches.ThenFetch<InstrumentSynthesizer, InstrumentSynthSection, InstrumentSynthFile>(
                    PreFetches.Fetch<InstrumentSynthesizer, List<InstrumentSynthSection>>(
                        DataModelLoader.Filter(
                            ZContexts.QueryFor<InstrumentSynthesizer>(context, null, DataModelTracking.Full),
                            s => s.UserId == null && s.PublicOrder > 0 && s.Origin != SynthOrigin.Uploaded),
                        s => s.Sections),
                    s => s.SynthFile);
            return DataModelLoader.LoadDataModelsAsync(
                new ZQueryable<InstrumentSynthesizer>(((IZQueryable)synths).QueryProvider,
                    synths.OrderBy(s => s.PublicOrder)));
        }

        /// <summary>The signed-in user's live synthesizers with their sections and files, most recently changed
        /// first, at most 50; empty without a user.</summary>
        public static Task<List<InstrumentSynthesizer>> GetMySynths(IZContext context)
        {
            string uid = ZContexts.CurrentUserId(context);
            // Without a signed-in user an empty list is returned instead of an error.
            if (uid == null)
                return Task.FromResult(new List<InstrumentSynthesizer>());
            IPreFetched<InstrumentSynthesizer, InstrumentSynthFile> synths
                = PreFetches.ThenFetch<InstrumentSynthesizer, InstrumentSynthSection, InstrumentSynthFile>(
                    PreFetches.Fetch<InstrumentSynthesizer, List<InstrumentSynthSection>>(
                        ZContexts.QueryFor<InstrumentSynthesizer>(context, null, DataModelTracking.Full),
                        s => s.Sections),
                    s => s.SynthFile);
            // At most 50, most recently changed first, id descending as the tie-break.
            IQueryable<InstrumentSynthesizer> page = synths
                .Where(s => s.UserId == uid && s.DeletedAt == null)
                .OrderByDescending(s => s.UpdatedAt).ThenByDescending(s => s.Id).Take(50);
            return DataModelLoader.LoadDataModelsAsync(
                new ZQueryable<InstrumentSynthesizer>(((IZQueryable)synths).QueryProvider, page));
        }

        /// <summary>Every live SoundFont catalogue file.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<List<InstrumentSynthFile>> GetCatalogSynthFiles()
        {
            return Result(nameof(GetCatalogSynthFiles), p => CatalogFiles(Context));
        }

        /// <summary>The SoundFonts a player sees in their own library.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<List<Veldetro.Core.Synths.SoundFont>> GetMySoundFonts()
        {
            return Result<List<Veldetro.Core.Synths.SoundFont>>(nameof(GetMySoundFonts), MySoundFonts);
        }

        /// <summary>One SoundFont: the caller's own, or a live public one.</summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<Veldetro.Core.Synths.SoundFont> GetSoundFont(string id)
        {
            return Result(nameof(GetSoundFont), async p =>
            {
                string uid = Context.CurrentIdentity.IZUser.Id;
                return await DataModelLoader.LoadDataModelAsync(DataModelLoader
                    .Filter(ZContexts.QueryFor<Veldetro.Core.Synths.SoundFont>(Context, null, DataModelTracking.Full),
                        s => s.Id == id && ((s.UserId != null && s.UserId == uid)
                            || (s.UserId != null && s.DeletedAt == null && s.Visibility == SynthVisibility.Public))),
                    Context) ?? throw new NotFoundZException(Context, "Sound not found");
            }, id);
        }

        /// <summary>The sound samples that belong to the caller.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<List<SoundFontSample>> GetMySoundFontSamples()
        {
            return Result(nameof(GetMySoundFontSamples), p => ZContexts.GetRequiredService<ISoundFontSamples>(Context).Mine(Context));
        }

        /// <summary>The requested live samples the caller may read: their own plus the shared ones readable to them.</summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<List<SoundFontSample>> GetSoundFontSamples(List<string> ids)
        {
            return Result(nameof(GetSoundFontSamples), async p =>
            {
                string uid = Context.CurrentIdentity.IZUser.Id;
                // Duplicates are removed before the query; the list is capped at 65534 ids, so any
                // further ids are silently dropped.
                List<string> wanted = ids.Distinct(StringComparer.Ordinal).Take(65534).ToList();
                List<SoundFontSample> samples = await DataModelLoader.LoadDataModelsAsync(DataModelLoader.Filter(
                    ZContexts.QueryFor<SoundFontSample>(Context, null, DataModelTracking.Full),
                    s => wanted.Contains(s.Id) && s.DeletedAt == null && (s.UserId == null || s.UserId == uid)));
                Dictionary<string, InstrumentSynthFile> readable = await SynthAccess.ReadableSharedSamples(Context, uid, samples);
                // Own samples always pass; a shared sample passes only when it appears in the
                // readable map.
                return samples.Where(s => s.UserId == uid || readable.ContainsKey(s.Id)).ToList();
            }, ids);
        }

        /// <summary>The patch values of one file of a synthesizer visible to the caller.</summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<SynthPatchValues> GetSynthPatch(string synthId, string fileId, string shareKey = null)
        {
            return Result(nameof(GetSynthPatch), async p =>
            {
                InstrumentSynthesizer synth = await LoadVisible(Context, synthId, shareKey);
                // Only files linked from the synthesizer's sections can be read, so a file id from
                // another synthesizer gives not found even when the synthesizer is visible.
                InstrumentSynthFile file = synth.Sections.Select(s => s.SynthFile)
                    .FirstOrDefault(f => f != null && f.Id == fileId);
                // A missing file and a file without a patch both give not found.
                if (file?.PatchId == null)
                    throw new NotFoundZException(Context, "Sound not found");
                return await LoadPatch(Context, file);
            }, synthId, fileId, shareKey);
        }

        /// <summary>The patch values of one of the caller's own sound files.</summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<SynthPatchValues> GetMySynthPatch(string fileId)
        {
            return Result(nameof(GetMySynthPatch), async p =>
            {
                string uid = Context.CurrentIdentity.IZUser.Id;
                InstrumentSynthFile file = await DataModelLoader.LoadModelId<InstrumentSynthFile>(
                    Context, fileId, false);
                // Ownership is checked after loading, and a foreign file gives the same error as a
                // missing one.
                if (file == null || file.UserId != uid || file.PatchId == null)
                    throw new NotFoundZException(Context, "Sound not found");
                return await LoadPatch(Context, file);
            }, fileId);
        }

        /// <summary>The caller's live sound files that carry a patch.</summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<List<InstrumentSynthFile>> GetMySynthPatches()
        {
            return Result<List<InstrumentSynthFile>>(nameof(GetMySynthPatches), MyPatches);
        }

        /// <summary>A file's patch, read as its values.</summary>
        public static async Task<SynthPatchValues> LoadPatch(IZContext context, InstrumentSynthFile file)
        {
            SynthPatch patch = await DataModelLoader.LoadModelId<SynthPatch>(context, file.PatchId, false)
                ?? throw new NotFoundZException(context, "Sound not found");
            // A patch whose payload deserializes to null is an internal error, not a not-found.
            return ZJson.DeserializeObject<SynthPatchValues>(context, patch.Payload) ?? throw new InvalidOperationException("The sound could not be read.");
        }

        /// <summary>The catalogue SoundFonts whose key range covers one note, optionally of one category, one page
        /// in id order after the given id.</summary>
        public IZResult<List<Veldetro.Core.Synths.SoundFont>> GetSoundFontsCoveringNote(byte note,
            Veldetro.Core.Songs.InstrumentCategory? category = null, string after = null)
        {
            return Result(nameof(GetSoundFontsCoveringNote), async p =>
            {
                // A zone covers the note when KeyLow <= note <= KeyHigh, inclusive at both ends;
                // note 60 matches a zone of 60 to 72.
                List<string> ids = await DataModelLoader.LoadScalarsAsync(
                    ZContexts.QueryFor<SoundFontZone>(Context, null, DataModelTracking.Full)
                        .Where(z => z.KeyLow <= note && z.KeyHigh >= note).Select(z => z.SoundFontId).Distinct(), Context);
                IZQueryable<Veldetro.Core.Synths.SoundFont> fonts = ZContexts.QueryFor<Veldetro.Core.Synths.SoundFont>(Context, null, DataModelTracking.Full);
                IQueryable<Veldetro.Core.Synths.SoundFont> query = fonts
                    .Where(s => ids.Contains(s.Id) && s.UserId == null && s.DeletedAt == null);
                if (category != null)
                    query = query.Where(s => s.InstrumentCategory == category.Value);
                // Paging by id: the next page starts after the last id returned, using the same
                // ordinal comparison as the OrderBy below.
                if (after != null)
                    query = query.Where(s => String.Compare(s.Id, after) > 0);
                query = query.OrderBy(s => s.Id).Take(LibraryPageSize);
                return await DataModelLoader.LoadDataModelsAsync(
                    new ZQueryable<Veldetro.Core.Synths.SoundFont>(((IZQueryable)fonts).QueryProvider, query));
            }, note, category, after);
        }

        /// <summary>A catalogue SoundFont's samples used by its zones, in id order, at most the sample cap.</summary>
        public IZResult<List<SoundFontSample>> GetCatalogSoundFontSamples(string soundFontId)
        {
            return Result(nameof(GetCatalogSoundFontSamples), async p =>
            {
                // The font must be a live catalogue font; user fonts give not found.
                Veldetro.Core.Synths.SoundFont font = await DataModelLoader.LoadDataModelAsync(DataModelLoader.Filter(
                        ZContexts.QueryFor<Veldetro.Core.Synths.SoundFont>(Context, null, DataModelTracking.Full),
                        s => s.Id == soundFontId && s.UserId == null && s.DeletedAt == null), Context)
                    ?? throw new NotFoundZException(Context, "Sound not found");
                // Only samples that some zone of this font refers to are returned; zones without a
                // sample are skipped.
                List<string> ids = await DataModelLoader.LoadScalarsAsync(
                    ZContexts.QueryFor<SoundFontZone>(Context, null, DataModelTracking.Full)
                        .Where(z => z.SoundFontId == font.Id && z.SampleId != null).Select(z => z.SampleId).Distinct(), Context);
                IZQueryable<SoundFontSample> samples = ZContexts.QueryFor<SoundFontSample>(Context, null, DataModelTracking.Full);
                IQueryable<SoundFontSample> page = DataModelLoader.FilterKeyIn(samples, "Id", ids.ToArray())
                    .Where(s => s.UserId == null).OrderBy(s => s.Id).Take(LibrarySampleCap);
                return await DataModelLoader.LoadDataModelsAsync(
                    new ZQueryable<SoundFontSample>(((IZQueryable)samples).QueryProvider, page));
            }, soundFontId);
        }

        /// <summary>The caller's storage status as reported by the SoundFont editor.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<string> GetStorageStatus()
        {
            return Result(nameof(GetStorageStatus), p => ZContexts.GetRequiredService<ISoundFontEditor>(Context).StorageStatus(Context));
        }

        /// <summary>One player's live SoundFonts, most recently changed first with id as the tie-break, at most 20.</summary>
        private Task<List<Veldetro.Core.Synths.SoundFont>> MySoundFonts(IExecutionPlan p)
        {
            string uid = Context.CurrentIdentity.IZUser.Id;
            IZQueryable<Veldetro.Core.Synths.SoundFont> fonts = ZContexts.QueryFor<Veldetro.Core.Synths.SoundFont>(Context, null, DataModelTracking.Full);
            IQueryable<Veldetro.Core.Synths.SoundFont> page = fonts
                .Where(s => s.UserId == uid && s.DeletedAt == null)
                .OrderByDescending(s => s.UpdatedAt).ThenBy(s => s.Id).Take(20);
            return DataModelLoader.LoadDataModelsAsync(
                new ZQueryable<Veldetro.Core.Synths.SoundFont>(((IZQueryable)fonts).QueryProvider, page));
        }

        /// <summary>The caller's live sound files with a patch, most recently changed first, at most 200.</summary>
        private Task<List<InstrumentSynthFile>> MyPatches(IExecutionPlan p)
        {
            string uid = Context.CurrentIdentity.IZUser.Id;
            IZQueryable<InstrumentSynthFile> files = ZContexts.QueryFor<InstrumentSynthFile>(Context, null, DataModelTracking.Full);
            IQueryable<InstrumentSynthFile> page = files
                .Where(f => f.UserId == uid && f.DeletedAt == null && f.PatchId != null)
                .OrderByDescending(f => f.UpdatedAt).ThenByDescending(f => f.Id).Take(200);
            return DataModelLoader.LoadDataModelsAsync(
                new ZQueryable<InstrumentSynthFile>(((IZQueryable)files).QueryProvider, page));
        }
    }
}
