// Stand-in for the program's server: its sound storage (ISoundFontEditor, ISoundFontSamples), which is not configured.
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Synths;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Server
{
    /// <summary>
    /// A server without sound storage, as the program's rules describe one: the status reads
    /// Unavailable, so the builder saves only voices that need no new sound file, and every
    /// write of sounds or samples is refused with the rules' own message. The caller's samples
    /// are read from the store.
    /// </summary>
    public class SoundStorage : ISoundFontEditor, ISoundFontSamples
    {
        public Task<string> StorageStatus(IZContext context) => Task.FromResult(SoundFontRules.StorageUnavailable);

        public Task<SoundFont> Save(IZContext context, SoundFontInput input) => Refuse<SoundFont>(context);

        public Task<SoundFont> Delete(IZContext context, string id) => Refuse<SoundFont>(context);

        public Task<List<SoundFontSample>> Mine(IZContext context)
        {
            string userId = ZContexts.CurrentUserId(context);
            return context.QueryFor<SoundFontSample>().Filter(s => s.UserId == userId && s.DeletedAt == null).LoadDataModelsAsync();
        }

        public Task<ScoreVersionGrant> RequestUpload(IZContext context, WebPageMediaKind kind, string contentType, string sha256, long length, string operationId) =>
            Refuse<ScoreVersionGrant>(context);

        public Task<SoundFontUpload> CompleteUpload(IZContext context, string uploadId, string name, License? license, string attributionLine, string acceptedReportSha256) =>
            Refuse<SoundFontUpload>(context);

        public Task<SoundFontSample> SetLicense(IZContext context, string id, License license, string attributionLine) =>
            Refuse<SoundFontSample>(context);

        public Task<SoundFontExtract> Extract(IZContext context, string fileId, string uploadId, int bank, int preset) =>
            Refuse<SoundFontExtract>(context);

        Task<SoundFontSample> ISoundFontSamples.Delete(IZContext context, string id) => Refuse<SoundFontSample>(context);

        private static Task<T> Refuse<T>(IZContext context) => throw new ParameterZException(context, SoundFontRules.StorageNotConfigured);
    }
}
