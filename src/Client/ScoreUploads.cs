/*
 * Uploads score file bytes in three server steps: a grant request that carries the SHA-256 and the
 * length, an HTTP PUT of the bytes to the granted URL under the shared transport retry policy, and
 * a completion call that returns the version. UploadNewAsync first creates an empty score and runs
 * those steps with a freshly generated operation id. It releases the version if completion did
 * not, deletes the score when the upload throws, and emits one analytics event with the outcome.
 * Relative grant URLs are resolved against a data-bag origin or the API URL, and only those
 * requests carry the application's bearer header.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Cysharp.Threading.Tasks;
using IZ.Client;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Lib.Networking;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using UnityEngine.Networking;

namespace Veldetro.Client
{
    /// <summary>
    /// Uploads score files: requests a grant, transfers the bytes to the granted URL
    /// and completes the version. A new score whose upload fails is removed again.
    /// </summary>
    public static class ScoreUploads
    {
        /// <summary>
        /// The operation name is given both to the retry policy and to each transfer attempt, so
        /// retry-safety and logging are keyed on it.
        /// </summary>
        public const string PutOperation = "ScoreVersionPut";

        /// <summary>
        /// Context data bag key for the origin that relative grant URLs resolve against.
        /// Without it, the application's API URL is used.
        /// </summary>
        public const string OriginBagKey = "score-upload-origin";

        /// <summary>
        /// Uploads a new version of an existing score and completes it.
        /// </summary>
        public static async ZTask<ScoreVersion> UploadAsync(IZContext context, string scoreId, byte[] bytes, string contentType, string operationId)
        {
            // The size check runs before hashing or any request, so empty or over-limit files
            // never reach the server.
            RefuseSize(context, bytes);
            // The lowercase hex digest and the byte count go into the grant request together with
            // the caller's operation id.
            string sha256 = Sha256Hex(bytes);

            var grant = await ZContexts.BeginRequest<SongsMutation>(context)
                .RequestScoreVersionUpload(scoreId, contentType, sha256, bytes.Length, operationId)
                .Execute();

            Exception transferError = null;
            try
            {
                // The PUT uses the content type returned by the grant, not the caller's
                // contentType.
                await PutGrant(context, grant.Url, bytes, grant.UploadContentType);
            }
            catch (Exception ex)
            {
                // The server still decides on completion; the transfer failure is
                // reported only if completion fails as well.
                transferError = ex;
            }

            try
            {
                return await ZContexts.BeginRequest<SongsMutation>(context)
                    .CompleteScoreVersionUpload(grant.UploadId)
                    .Execute();
            }
            catch (Exception)
            {
                // When both the transfer and the completion failed, the caller receives the
                // transfer exception instead of the completion one.
                if (transferError != null)
                {
                    throw transferError;
                }
                // When the transfer succeeded, the completion exception propagates unchanged.
                throw;
            }
        }

        /// <summary>
        /// Creates the score, uploads its first version and releases it, reporting
        /// the outcome to analytics.
        /// </summary>
        public static async ZTask<ScoreVersion> UploadNewAsync(IZContext context, string title,
            string fileName, byte[] bytes, string contentType, int partCount = 0)
        {
            // Format is the lowercase extension without its dot, so "Song.MXL" gives "mxl" and a
            // null fileName gives an empty string.
            var evt = new ScoreUploadParams
            {
                Format = Path.GetExtension(fileName ?? "").TrimStart('.').ToLowerInvariant(),
                PartCount = partCount,
            };
            try
            {
                var version = await CreateAndRelease(context, title, fileName, bytes, contentType);
                evt.Outcome = "uploaded";
                return version;
            }
            catch (Exception ex)
            {
                // Transport failures count as failed; everything else was refused.
                bool unknown = ex is System.IO.IOException
                    || ex is TimeoutException
                    || ex.InnerException is System.IO.IOException;
                // An IOException, a TimeoutException, or an exception whose direct inner exception
                // is an IOException counts as "failed". Any other exception, including the
                // ParameterZException from the size check, counts as "refused".
                evt.Outcome = unknown ? "failed" : "refused";
                throw;
            }
            finally
            {
                // The finally block runs after the outcome is set on both paths, so each call that
                // reaches the try emits exactly one event.
                TuneAnalytics.Emit("score_upload", evt);
            }
        }

        private static async ZTask<ScoreVersion> CreateAndRelease(IZContext context, string title,
            string fileName, byte[] bytes, string contentType)
        {
            // The check runs here, before the score is created, so a bad file never leaves an
            // empty score behind; UploadAsync repeats it.
            RefuseSize(context, bytes);

            // An empty or whitespace title falls back to the file name without its extension, so
            // "Sonata.mxl" gives "Sonata".
            var created = await ZContexts.BeginRequest<SongsMutation>(context)
                .CreateMyScore(string.IsNullOrWhiteSpace(title)
                    ? Path.GetFileNameWithoutExtension(fileName ?? "")
                    : title)
                .Execute();

            ScoreVersion released;
            try
            {
                // Each new score gets a newly generated operation id for its first version.
                released = await UploadAsync(context, created.Id, bytes, contentType, ModelId.GenerateId(16));
            }
            catch (Exception)
            {
                try
                {
                    // Removes the score that was just created, so a failed first upload does not
                    // leave an empty score.
                    await ZContexts.BeginRequest<SongsMutation>(context)
                        .ScoreDelete(created.Id)
                        .Execute();
                }
                catch (Exception cleanupError)
                {
                    // A cleanup failure is only logged, so the rethrow below still surfaces the
                    // original upload exception.
                    ZContexts.Warning(context.Log, "[UPLOAD] could not remove the empty score {id}: {why}", created.Id, cleanupError.Message);
                }
                throw;
            }

            // A version that completion already released is returned as is; otherwise that version
            // number is released explicitly and the release result is returned.
            return released.State == ScoreVersionState.Released
                ? released
                : await ZContexts.BeginRequest<SongsMutation>(context)
                    .ReleaseScoreVersion(created.Id, released.VersionNumber, null)
                    .Execute();
        }

        public static string ContentTypeFor(string fileName)
        {
            // Matching is case-insensitive, so "Piece.MIDI" maps to "audio/midi". Unknown or
            // missing extensions fall through to "application/xml".
            string ext = Path.GetExtension(fileName ?? "").ToLowerInvariant();
            if (ext == ".mxl") return "application/vnd.recordare.musicxml";
            if (ext == ".mid" || ext == ".midi") return "audio/midi";
            if (ext == ".xml" || ext == ".musicxml") return "application/vnd.recordare.musicxml+xml";
            return "application/xml";
        }

        public static string Sha256Hex(byte[] bytes)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(bytes);
                var sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    // Each byte becomes two lowercase hex digits, so the 32-byte hash yields a
                    // 64-character string.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        private static void RefuseSize(IZContext context, byte[] bytes)
        {
            // A null array is treated as empty.
            if (bytes == null || bytes.LongLength == 0)
            {
                throw new ParameterZException(context, "the file is empty");
            }
            // The limit is 10 × 1024 × 1024 bytes; a file of exactly that size passes.
            if (bytes.LongLength > 10485760L)
            {
                throw new ParameterZException(context, "that file is larger than the limit");
            }
        }

        internal static async ZTask PutGrant(IZContext context, string url, byte[] bytes, string contentType)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ParameterZException(context, "The score grant has no URL.");
            }

            string target = Resolve(context, url);
            // Bare is taken from the original URL, so only absolute grant URLs skip the bearer. A
            // relative URL still gets it after being resolved against an origin.
            bool bare = IsAbsoluteHttp(url);
            var policy = TuneTransport.Policy;

            // Each attempt calls PutOnce with its attempt number; the policy decides whether the
            // operation may be retried.
            await policy.RunAsync(PutOperation, policy.IsRetrySafe(PutOperation, false),
                attempt => PutOnce(context, target, bytes, contentType, bare, attempt),
                context.Log);
        }

        // Relative grant URLs resolve against the reported upload origin, else the API URL.
        private static string Resolve(IZContext context, string url)
        {
            if (IsAbsoluteHttp(url))
            {
                return url;
            }
            // A relative URL must begin with "/", so a value such as "uploads/x" is refused.
            if (!url.StartsWith("/", StringComparison.Ordinal))
            {
                throw new ParameterZException(context, "The score grant URL is not usable.");
            }
            string origin = context.App.ApiUrl;
            // The bag value replaces the API URL only when it is a non-empty string.
            if (context.DataBag.TryGetValue(OriginBagKey, out object reported)
                && reported is string reportedOrigin && reportedOrigin.Length > 0)
            {
                origin = reportedOrigin;
            }
            return origin.TrimEnd('/') + url;
        }

        private static bool IsAbsoluteHttp(string url)
            => url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                || url.StartsWith("http://", StringComparison.OrdinalIgnoreCase);

        // An absolute grant URL carries its own signature and never gets the application bearer.
        private static async ZTask<TransferAttempt<bool>> PutOnce(IZContext context, string url,
            byte[] bytes, string contentType, bool bare, int attempt)
        {
            // A new request is built and disposed on every attempt, so a retry never reuses a sent
            // request.
            using (var req = UnityWebRequest.Put(url, bytes))
            {
                req.SetRequestHeader("Content-Type", contentType);
                if (!bare)
                {
                    AddBearer(context, value => req.SetRequestHeader("Authorization", value));
                }
                var failure = await UnityTransfer.SendAsync(req, TuneTransport.Policy, context.Log,
                    PutOperation, attempt);
                // A null failure from SendAsync means the attempt succeeded.
                return failure == null ? TransferAttempt<bool>.Ok(true) : TransferAttempt<bool>.Failed(failure);
            }
        }

        internal static void AddBearer(IZContext context, Action<string> set)
        {
            // Only contexts whose App is a ZClientApp can add the header; for any other context,
            // set is never called.
            if (!(context.App is ZClientApp))
            {
                return;
            }
            // The Authorization value is copied from the context's query headers, and only when it
            // is non-empty.
            if (ZQueries.GetHeaders(context).TryGetValue(ZHeaders.Authorization, out string auth)
                && !string.IsNullOrEmpty(auth))
            {
                set(auth);
            }
        }
    }
}
