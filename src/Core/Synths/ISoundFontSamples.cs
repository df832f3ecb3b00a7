/*
 * Async contract for a player's uploaded samples: listing, a two-step upload, licensing,
 * extracting one bank and preset from a file, and deletion. Each call takes the request context.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Synths
{
    /// <summary>
    /// The server side of a player's uploaded samples and SoundFonts.
    /// </summary>
    public interface ISoundFontSamples
    {
        Task<List<SoundFontSample>> Mine(IZContext context);
        /// <summary>
        /// First upload step: declares the kind, content type, SHA-256, byte length and an
        /// operation id, and returns a ScoreVersionGrant.
        /// </summary>
        Task<ScoreVersionGrant> RequestUpload(IZContext context, WebPageMediaKind kind, string contentType, string sha256, long length, string operationId);
        Task<SoundFontUpload> CompleteUpload(IZContext context, string uploadId, string name, License? license, string attributionLine, string acceptedReportSha256);
        Task<SoundFontSample> SetLicense(IZContext context, string id, License license, string attributionLine);
        Task<SoundFontExtract> Extract(IZContext context, string fileId, string uploadId, int bank, int preset);
        Task<SoundFontSample> Delete(IZContext context, string id);
    }
}
