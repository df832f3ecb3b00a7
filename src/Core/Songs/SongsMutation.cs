/*
 * Exposes the song write operations as authorized API methods, each passing an operation name, an
 * async delegate and its raw arguments to the inherited Result helper. Score deletion and import
 * go to IScoreProcessor, version work to IScoreVersionEditor and compositions to
 * ICompositionStore, each resolved from Context on every call. The version methods follow an
 * order: CreateMyScore or CreateScore makes a score with no version, RequestScoreVersionUpload
 * issues a grant, CompleteScoreVersionUpload turns the upload into a draft, and
 * ReleaseScoreVersion releases it. Calls made on a user's behalf derive that user from
 * Context.CurrentIdentity through TuneEnv.GetTuneUser.
 */
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Auth;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Skills.Levels;

namespace Veldetro.Core.Songs
{
    public class SongsMutation : ZMutationBase
    {
        public const string SubscriberRequired =
            "Uploading your own sheet music is part of a Chordzy subscription.";

        /// <summary>
        /// The context handed to the base is the Context that every method here reads, both to
        /// resolve services and to find the calling identity.
        /// </summary>
        public SongsMutation(IZContext context) : base(context)
        {
        }

        /// <summary>
        /// The processor receives the tune user built from the current identity, not just the score
        /// id, so it has the caller in hand for the delete.
        /// </summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<Score> ScoreDelete(string scoreId) =>
            Result(
                "ScoreDelete",
                async set => await ZContexts.GetRequiredService<IScoreProcessor>(Context)
                    .DeleteScore(TuneEnv.GetTuneUser(Context.CurrentIdentity), scoreId),
                scoreId
            );


        /// <summary>
        /// Like ScoreDelete, this goes through IScoreProcessor with the current tune user, but only
        /// the Admin policy may call it, and it returns a SongImport record rather than the score.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Import a HalLeonard score from an external source id. Admin only")]
        public IZResult<SongImport> ScoreImport(string sourceId) =>
            Result(
                "ScoreImport",
                async set => await ZContexts.GetRequiredService<IScoreProcessor>(Context)
                    .ProcessSourceId(TuneEnv.GetTuneUser(Context.CurrentIdentity), sourceId),
                sourceId
            );

        #region Score versions

        // Score versions: an upload becomes a draft version, which is then released
        // (or an older version is released again as a rollback).

        /// <summary>
        /// Coordinator for the score version pipeline.
        /// </summary>
        private IScoreVersionEditor Versions() =>
            ZContexts.GetRequiredService<IScoreVersionEditor>(Context);

        /// <summary>
        /// Unlike the other version methods, this passes only Context and the title. The returned
        /// score has no version until the upload steps below have run.
        /// </summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        [ApiDocs("Create the caller's own Private song and score, with no version yet. Version 1 arrives " +
                 "through requestScoreVersionUpload and the owner releases it. Subscribers only")]
        public IZResult<Score> CreateMyScore(string title) =>
            Result("CreateMyScore", async p => await Versions().CreateMyScore(Context, title), title);


        /// <summary>
        /// All five client values go to RequestUpload unchanged. The declared sha256 and length are
        /// checked by the editor, not here, and the upload is finished by calling
        /// CompleteScoreVersionUpload with its upload id.
        /// </summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        [ApiDocs("Reserve quota and issue a five-minute exact-key grant for a score's source " +
                 "MusicXML, MXL or MIDI")]
        public IZResult<ScoreVersionGrant> RequestScoreVersionUpload(
            string scoreId,
            string contentType,
            string sha256,
            long length,
            string operationId
        ) =>
            Result(
                "RequestScoreVersionUpload",
                async p => await Versions().RequestUpload(
                    Context, scoreId, contentType, sha256, length, operationId),
                scoreId, contentType, sha256, length, operationId
            );


        /// <summary>
        /// Needs the upload id from the grant step, so it can only follow
        /// RequestScoreVersionUpload. The ScoreVersion it returns is a draft that
        /// ReleaseScoreVersion must still release.
        /// </summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        [ApiDocs("Validate the uploaded source, store it as a DataFileVersion, and insert a " +
                 "Draft ScoreVersion")]
        public IZResult<ScoreVersion> CompleteScoreVersionUpload(string uploadId) =>
            Result(
                "CompleteScoreVersionUpload",
                async p => await Versions().CompleteUpload(Context, uploadId),
                uploadId
            );


        /// <summary>
        /// versionNumber picks the version to release, so naming an older number is how a rollback
        /// is asked for. expectedReleasedVersionNumber, reason and license may be null and are
        /// forwarded unchanged.
        /// </summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        [ApiDocs("Release a draft (or roll back to an older version). Catalogue scores are " +
                 "admin-only. Agents never call this")]
        public IZResult<ScoreVersion> ReleaseScoreVersion(
            string scoreId,
            uint versionNumber,
            uint? expectedReleasedVersionNumber,
            string reason = null,
            License? license = null
        ) =>
            Result(
                "ReleaseScoreVersion",
                async p => await Versions().Release(
                    Context, scoreId, versionNumber, expectedReleasedVersionNumber, reason, license),
                scoreId, versionNumber, expectedReleasedVersionNumber, reason, license
            );


        /// <summary>
        /// skillLevel defaults to null, so callers may leave it out.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Create an unowned Private score with no released version. Invisible until an admin releases it")]
        public IZResult<Score> CreateScore(string songId, string title, ScoreArrangementKind arrangementKind, SkillLevel? skillLevel = null) =>
            Result("CreateScore", async p => await Versions().CreateScore(Context, songId, title, arrangementKind, skillLevel),
                songId, title, arrangementKind, skillLevel);


        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Change a score's license. Uploads and releases never do this except the first release of a new arrangement")]
        public IZResult<Score> SetScoreLicense(string scoreId, License license) =>
            Result("SetScoreLicense", async p => await Versions().SetLicense(Context, scoreId, license), scoreId, license);


        /// <summary>
        /// arrangementKind is optional: a null value reaches SetPage as null rather than being
        /// replaced here.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Point a catalogue score at its canonical work page (NEW-MUSIC A5). Does not " +
                 "upload, reparse, publish, or change score/part/playable ids")]
        public IZResult<Score> SetScorePage(
            string scoreId,
            string pageId,
            ScoreArrangementKind? arrangementKind = null
        ) =>
            Result("SetScorePage", async p => await Versions().SetPage(Context, scoreId, pageId, arrangementKind),
                scoreId, pageId, arrangementKind);

        #endregion

        #region Compositions

        /// <summary>
        /// args goes to Save as sent, so this method adds no Finalize value of its own.
        /// </summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        [ApiDocs("Save a private composition draft. A visitor keeps an expiring draft; " +
                 "finalize needs a registered account")]
        public IZResult<CompositionSaved> SaveComposition(CompositionSaveArgs args) =>
            Result("SaveComposition", async set => await ZContexts.GetRequiredService<ICompositionStore>(Context)
                .Save(TuneEnv.GetTuneUser(Context.CurrentIdentity), args), args);


        /// <summary>
        /// Uses the same Save as SaveComposition, so the Finalize flag is the only difference
        /// between the two calls.
        /// </summary>
        [ApiAuthorize(ZPolicy.UnconfirmedUser)]
        [ApiDocs("Finalize a composition. A visitor gets SignupRequired and the draft stays")]
        public IZResult<CompositionSaved> FinalizeComposition(CompositionSaveArgs args) =>
            Result("FinalizeComposition", async set =>
            {
                // The flag is written onto the caller's args object before Save runs. Save then
                // receives a finalize request even if the client sent Finalize false.
                args.Finalize = true;
                return await ZContexts.GetRequiredService<ICompositionStore>(Context)
                    .Save(TuneEnv.GetTuneUser(Context.CurrentIdentity), args);
            }, args);


        /// <summary>
        /// The revision number, format and score id go straight to Export together with the current
        /// tune user.
        /// </summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        [ApiDocs("Download one owned revision as MusicXML, MIDI, PDF, or the original performance MIDI")]
        public IZResult<CompositionExport> ExportComposition(string scoreId,
                                                             Composition.CompositionFormat format,
                                                             uint revision) =>
            Result("ExportComposition", async set => await ZContexts.GetRequiredService<ICompositionStore>(Context)
                .Export(TuneEnv.GetTuneUser(Context.CurrentIdentity), scoreId, format, revision), scoreId, format, revision);

        #endregion
    }
}
