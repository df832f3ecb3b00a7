/*
 * Exposes the synth, sound font, sample, patch and upload operations of a remote API as typed
 * asynchronous calls over one shared request context. Most methods begin a query or mutation
 * request, name a single operation and execute it. The longer methods chain those calls in a set
 * order. A DX7 upload asks for a grant, sends the bytes only when required, then completes. A
 * builder save stores sounds or patches before the voice that refers to them. The static helpers
 * turn a voice's engine kinds into analytics events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Synths;
using Veldetro.Core.Synths.Dx7;
using Veldetro.Core.Users.Instruments;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Client
{
    public sealed class SynthClient
    {
        /// <summary>
        /// Shared by every request below and also handed to the grant upload, so all traffic goes
        /// through one context.
        /// </summary>
        private readonly TuneClientContext _client;
        public SynthClient(TuneClientContext client)
        {
            _client = client;
        }

        public ZTask<List<InstrumentSynthesizer>> GetSynthGallery(string cursor) => _client.BeginRequest<SynthQuery>().GetSynthGallery(cursor).Execute();
        public ZTask<List<InstrumentSynthesizer>> GetMySynths() => _client.BeginRequest<SynthQuery>().GetSynths(true).Execute("Me");
        public ZTask<InstrumentSynthesizer> GetSynth(string id, string shareKey) => _client.BeginRequest<SynthQuery>().GetSynth(id, shareKey).Execute("Me");
        public ZTask<InstrumentSynthesizer> SaveSynth(SynthInput input) => _client.BeginRequest<SynthMutation>().SaveSynth(input).Execute("Me");
        public ZTask<InstrumentSynthesizer> DeleteSynth(string id) => _client.BeginRequest<SynthMutation>().DeleteSynth(id).Execute();
        public ZTask<SoundFont> SaveSoundFont(SoundFontInput input) => _client.BeginRequest<SynthMutation>().SaveSoundFont(input).Execute();
        public ZTask<SoundFont> GetSoundFont(string id) => _client.BeginRequest<SynthQuery>().GetSoundFont(id).Execute();
        public ZTask<List<SoundFont>> GetMySoundFonts() => _client.BeginRequest<SynthQuery>().GetMySoundFonts().Execute();
        public ZTask<string> GetStorageStatus() => _client.BeginRequest<SynthQuery>().GetStorageStatus().Execute();
        public ZTask<List<InstrumentSynthFile>> GetCatalogSynthFiles() => _client.BeginRequest<SynthQuery>().GetCatalogSynthFiles().Execute();

        public ZTask<ScoreVersionGrant> RequestSoundFontUpload(WebPageMediaKind kind, string contentType, string sha256, long length, string operationId) => _client.BeginRequest<SynthMutation>().RequestSoundFontUpload(kind, contentType, sha256, length, operationId).Execute();
        /// <summary>
        /// The two null arguments are always passed here, so callers can set only the upload id,
        /// the name and the optional accepted report hash.
        /// </summary>
        public ZTask<SoundFontUpload> CompleteSoundFontUpload(string uploadId, string name, string acceptedReportSha256 = null) => _client.BeginRequest<SynthMutation>().CompleteSoundFontUpload(uploadId, name, null, null, acceptedReportSha256).Execute();
        public async ZTask<SoundFontUpload> UploadDx7(byte[] bytes, string name)
        {
            // The bytes are parsed before anything is sent, so an exception from the parser ends
            // the upload before a grant is requested.
            Dx7Sysex.Read(bytes);
            var sha256 = ScoreUploads.Sha256Hex(bytes);
            // The operation id is built from the content hash, so uploading identical bytes twice
            // sends the same id, for example "dx7-" followed by the 64 hex digits.
            var grant = await RequestSoundFontUpload(WebPageMediaKind.Dx7, "application/x-yamaha-dx7", sha256, bytes.Length, "dx7-" + sha256);
            // When the grant's upload method is "NONE", no bytes are transferred and the flow goes
            // straight to completion.
            if (grant.UploadMethod != "NONE") await ScoreUploads.PutGrant(_client, grant.Url, bytes, grant.UploadContentType);
            return await CompleteSoundFontUpload(grant.UploadId, name);
        }
        public ZTask<List<SoundFontSample>> GetMySoundFontSamples() => _client.BeginRequest<SynthQuery>().GetMySoundFontSamples().Execute();
        public ZTask<List<SoundFontSample>> GetSoundFontSamples(System.Collections.Generic.List<string> ids) => _client.BeginRequest<SynthQuery>().GetSoundFontSamples(ids).Execute();
        public ZTask<SoundFontExtract> ExtractSoundFont(string fileId, string uploadId, int bank, int preset) => _client.BeginRequest<SynthMutation>().ExtractSoundFont(fileId, uploadId, bank, preset).Execute();
        public ZTask<SoundFontSample> DeleteSoundFontSample(string id) => _client.BeginRequest<SynthMutation>().DeleteSoundFontSample(id).Execute();
        public ZTask<SoundFont> DeleteSoundFont(string id) => _client.BeginRequest<SynthMutation>().DeleteSoundFont(id).Execute();
        public ZTask<List<SynthUpload>> GetMyUploads(string cursor) => _client.BeginRequest<SynthQuery>().GetMyUploads(cursor).Execute("Me");
        /// <summary>
        /// The two requests run one after the other, and the uploads list is fetched with a null
        /// cursor before both lists are combined.
        /// </summary>
        public async ZTask<List<SynthCard>> GetMine(string uid, string username)
        {
            var me = await GetMySynths();
            var reviews = await GetMyUploads(null);
            return Veldetro.Core.Synths.SynthCard.Mine(me, reviews, uid, username);
        }
        public ZTask<InstrumentSynthesizer> ForkSynth(string sourceId, string newName, string operationId, string shareKey) => _client.BeginRequest<SynthMutation>().ForkSynth(sourceId, newName, operationId, shareKey).Execute("Me");
        public ZTask<InstrumentSynthesizer> UploadSynthPatch(string package) => _client.BeginRequest<SynthMutation>().UploadSynthPatch(package).Execute("Me");
        public ZTask<SynthUpload> RemoveSynthUpload(string synthId) => _client.BeginRequest<SynthMutation>().RemoveSynthUpload(synthId).Execute();
        public ZTask<UserInstrument> UseOnInstrument(string instrumentId, string synthId, string shareKey) => _client.BeginRequest<SynthMutation>().SetUserInstrumentSynth(instrumentId, synthId, shareKey, 2).Execute();

        /// Saves a built voice. Unless it wraps a catalog file, its sound is
        /// saved first and the voice points at the resulting file.
        public async ZTask<InstrumentSynthesizer> SaveBuilt(SynthInput synth, SoundFontInput sound, bool wrapsCatalogFile)
        {
            // If the saved sound comes back without a file id, this throws after the sound is
            // already stored and the voice is not saved. When the voice wraps a catalog file, its
            // existing SynthFileId is left unchanged.
            if (!wrapsCatalogFile) synth.SynthFileId = (await SaveSoundFont(sound)).FileId ?? throw new InvalidOperationException("The sound was saved but not published.");
            return await SaveSynth(synth);
        }

        /// Saves a voice built from the builder state. For a voice of several
        /// parts, each part with an engine has its patch saved first when the
        /// patch changed, has no source file yet, or the voice is shared and
        /// the part holds a patch; the voice is then saved and its id and
        /// revision are written back to the state.
        public async ZTask<InstrumentSynthesizer> SaveBuilt(SynthBuilderState state)
        {
            // A voice without sections takes the single-sound path, so none of the part handling
            // below applies.
            if (!state.UsesSections) return await SaveBuilt(state.ToSynthInput(), state.ToSoundFontInput(), state.WrapsCatalogFile);
            var shared = state.Visibility != SynthVisibility.Private;
            // Because && binds tighter than ||, a part with an engine is saved if any of these
            // hold: it is shared and has a patch, its patch is dirty, or it has no source file.
            // For example, a private, clean part that already has a source file is skipped.
            foreach (var part in state.Parts.Where(p => p.Engine.HasValue && (shared && p.Patch != null || p.PatchDirty || string.IsNullOrEmpty(p.SourceFileId))))
            {
                // Parts are saved one at a time. If a later save fails, earlier parts keep their
                // new file ids with the dirty flag cleared.
                var file = await SaveSynthPatch(SynthBuilderState.ToPatchInput(part, state.Category, state.Visibility));
                part.SourceFileId = file.Id;
                part.PatchDirty = false;
            }

            // The voice input is built only after the loop, so it picks up the source file ids
            // that were just written to the parts.
            var saved = await SaveSynth(state.ToSynthInput());
            state.SynthId = saved.Id;
            state.Revision = saved.Revision;
            return saved;
        }

        /// Emits one engine event for each distinct engine that is known.
        public static void RecordEngine(IEnumerable<SynthEngineKind?> engines, string outcome, string surface = "app")
        {
            // Null engines are removed before Distinct, so the sequence [A, null, A, B] emits
            // events for A and B only.
            foreach (var engine in engines.Where(e => e.HasValue).Distinct())
            {
                // Engines with no descriptor are skipped silently, without raising an error.
                var descriptor = SynthEngineDescriptor.For(engine);
                if (descriptor != null) TuneAnalytics.Emit("synth_engine", SynthEngineParams.For(descriptor, outcome, surface));
            }
        }

        /// <summary>
        /// A section without a synth file yields null, which RecordEngine then ignores. The
        /// sequence is lazy and reads Sections only when it is enumerated.
        /// </summary>
        public static IEnumerable<SynthEngineKind?> EnginesOf(InstrumentSynthesizer synth) => synth.Sections.Select(s => s.SynthFile?.EngineKind);

        public ZTask<InstrumentSynthFile> SaveSynthPatch(SynthPatchInput input) => _client.BeginRequest<SynthMutation>().SaveSynthPatch(input).Execute("Me");
        public ZTask<List<InstrumentSynthFile>> GetMySynthPatches() => _client.BeginRequest<SynthQuery>().GetMySynthPatches().Execute("Me");
    }
}
