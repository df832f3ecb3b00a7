// Stand-in for the program's server: the score version pipeline (IScoreVersionEditor), over the in-memory store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using Veldetro.Core;
using Veldetro.Core.Files;
using Veldetro.Core.Payments;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;
using Veldetro.Core.Xml.MusicXml;

namespace Veldetro.Server
{
    /// <summary>
    /// A subscriber's own scores: a grant for one exact file, the PUT to this server's upload
    /// storage, a Draft version once the file reads as music, and the release that makes the
    /// version's music the score's own. Admin catalogue editing is not offered here.
    /// </summary>
    public class ScoreVersions : IScoreVersionEditor
    {
        public const string NoAdminEditing = "Catalogue score editing is not offered by this server";

        private static readonly TimeSpan GrantLifetime = TimeSpan.FromMinutes(5);

        private class Grant
        {
            public ScoreVersionGrant Answer { get; set; }
            public string UserId { get; set; }
            public string ScoreId { get; set; }
            public string Sha256 { get; set; }
            public string OperationId { get; set; }
        }

        private readonly Dictionary<string, Grant> _grants = new Dictionary<string, Grant>();
        private readonly UploadedFiles _files;

        public ScoreVersions(UploadedFiles files)
        {
            _files = files;
        }

        public async Task<Score> CreateMyScore(IZContext context, string title)
        {
            TuneUser user = TuneEnv.GetTuneUser(context.CurrentIdentity);
            List<PaymentSubscription> subscriptions = await context.QueryFor<PaymentSubscription>()
                .Filter(p => p.UserId == user.Id && (p.Status == "active" || p.Status == "trialing")).LoadDataModelsAsync();
            if (subscriptions.Count == 0)
            {
                throw new ParameterZException(context, SongsMutation.SubscriberRequired);
            }
            title = title?.Trim();
            if (string.IsNullOrEmpty(title))
            {
                throw new ParameterZException(context, "A score needs a title");
            }
            var song = new Song { Context = context, Id = ModelId.GenerateId(), Title = title, UserId = user.Id, License = License.Private, CreatedAt = ZEnv.Now };
            var score = new Score { Context = context, Id = ModelId.GenerateId(), Title = title, UserId = user.Id, License = License.Private, CreatedAt = ZEnv.Now, Song = song, SongId = song.Id };
            song.Scores.Add(score);
            await context.Data.AddAsync(song);
            await context.Data.SaveAsync();
            return score;
        }

        public async Task<ScoreVersionGrant> RequestUpload(IZContext context, string scoreId, string contentType, string sha256, long length, string operationId)
        {
            Score score = await Owned(context, scoreId);
            if (ExtensionFor(contentType) == null)
            {
                throw new ParameterZException(context, "Upload MusicXML, MXL or MIDI");
            }
            if (length <= 0 || length > 10485760L)
            {
                throw new ParameterZException(context, "that file is larger than the limit");
            }
            if (sha256 == null || sha256.Length != 64 || !sha256.All(Uri.IsHexDigit) || string.IsNullOrWhiteSpace(operationId))
            {
                throw new ParameterZException(context, "An upload needs the file's SHA-256 and an operation id");
            }
            string userId = ZContexts.CurrentUserId(context);
            lock (_grants)
            {
                Grant grant = _grants.Values.FirstOrDefault(g => g.UserId == userId && g.ScoreId == score.Id && g.OperationId == operationId);
                if (grant != null && grant.Sha256 == sha256.ToLowerInvariant() && grant.Answer.ExpiresAt > ZEnv.Now)
                {
                    return grant.Answer;
                }
                string uploadId = ModelId.GenerateId();
                grant = new Grant
                {
                    UserId = userId,
                    ScoreId = score.Id,
                    Sha256 = sha256.ToLowerInvariant(),
                    OperationId = operationId,
                    Answer = new ScoreVersionGrant
                    {
                        Context = context,
                        UploadId = uploadId,
                        Url = $"/uploads/scores/{score.Id}/{uploadId}",
                        UploadContentType = contentType,
                        UploadContentLength = length,
                        ExpiresAt = ZEnv.Now + GrantLifetime,
                    },
                };
                _grants[uploadId] = grant;
                return grant.Answer;
            }
        }

        public async Task<ScoreVersion> CompleteUpload(IZContext context, string uploadId)
        {
            Grant grant;
            lock (_grants)
            {
                _grants.TryGetValue(uploadId ?? "", out grant);
            }
            if (grant == null || grant.UserId != ZContexts.CurrentUserId(context))
            {
                throw new NotFoundZException(context, "Upload not found");
            }
            Score score = await Owned(context, grant.ScoreId);
            List<ScoreVersion> versions = await Versions(context, score.Id);
            ScoreVersion done = versions.FirstOrDefault(v => v.OperationId == grant.OperationId);
            if (done != null)
            {
                return done;
            }
            if (grant.Answer.ExpiresAt < ZEnv.Now)
            {
                throw new ParameterZException(context, "The upload grant has expired; upload the file again");
            }
            if (!_files.TryGet(grant.Answer.Url, out (string ContentType, byte[] Bytes) file))
            {
                throw new ParameterZException(context, "The file has not arrived; upload it again");
            }
            if (file.Bytes.LongLength != grant.Answer.UploadContentLength || Hex(file.Bytes) != grant.Sha256)
            {
                throw new ParameterZException(context, "The file that arrived is not the one announced; upload it again");
            }
            LocalScoreImportResult check = await LocalScoreImport.FromBytes(context, file.Bytes, "upload" + ExtensionFor(grant.Answer.UploadContentType));
            if (!check.Ok)
            {
                throw new ParameterZException(context, check.Refusal);
            }
            var source = new DataFileVersion
            {
                Context = context,
                Id = ModelId.GenerateId(),
                Data = file.Bytes,
                Checksum = grant.Sha256,
                Size = file.Bytes.LongLength,
                MimeType = grant.Answer.UploadContentType,
                Title = score.Title?.Length > DataFileBase.MaxTitleLength ? score.Title.Substring(0, DataFileBase.MaxTitleLength) : score.Title,
                CreatedAt = ZEnv.Now,
            };
            var version = new ScoreVersion
            {
                Context = context,
                Id = ModelId.GenerateId(),
                ScoreId = score.Id,
                Score = score,
                VersionNumber = versions.Count == 0 ? 1 : versions.Max(v => v.VersionNumber) + 1,
                FileVersion = source,
                FileVersionId = source.Id,
                State = ScoreVersionState.Draft,
                SourceKind = ScoreVersionSourceKind.Upload,
                CreatedAt = ZEnv.Now,
                CreatedById = grant.UserId,
                OperationId = grant.OperationId,
            };
            await context.Data.AddAsync(version);
            await context.Data.SaveAsync();
            lock (_grants)
            {
                _grants.Remove(uploadId);
            }
            return version;
        }

        public async Task<ScoreVersion> Release(IZContext context, string scoreId, uint versionNumber, uint? expectedReleasedVersionNumber, string reason, License? license)
        {
            Score score = await Owned(context, scoreId);
            if (score.UserId == null && !ScoreVersionGate.IsAdmin(context))
            {
                throw new ParameterZException(context, "Only an admin releases a catalogue score");
            }
            if (expectedReleasedVersionNumber != score.ReleasedVersionNumber)
            {
                throw new ParameterZException(context, "Another version was released meanwhile; reload the score");
            }
            ScoreVersion version = (await Versions(context, scoreId)).FirstOrDefault(v => v.VersionNumber == versionNumber)
                ?? throw new NotFoundZException(context, $"No version {versionNumber} of this score");
            if (score.ReleasedVersionNumber == versionNumber)
            {
                return version;
            }
            if (score.Parts.Count > 0)
            {
                await context.Data.RemoveAsync(score.Parts.ToArray());
                score.Parts.Clear();
            }
            byte[] data = version.FileVersion.Data;
            if (data.Length >= 2 && data[0] == 0x50 && data[1] == 0x4B)
            {
                data = MxlArchive.Extract(context, data);
            }
            await context.ScoreFromMusicXmlString(Encoding.UTF8.GetString(data).TrimStart('\uFEFF'),
                new SheetMusicReadingOptions { Context = context, Id = score.Id, AddFingering = FeatureFlag.Never }, score);
            score.AssignParents();
            if (license != null && score.ReleasedVersionNumber == null)
            {
                score.License = license.Value;
            }
            score.ReleasedVersionNumber = versionNumber;
            score.UpdatedAt = ZEnv.Now;
            version.State = ScoreVersionState.Released;
            version.ReleasedAt = ZEnv.Now;
            version.ReleasedById = ZContexts.CurrentUserId(context);
            await context.Data.SaveAsync();
            ZContexts.Information(context.Log, "[SCORE] {score} version {version} released: {reason}", score.Id, versionNumber, reason);
            return version;
        }

        public Task<AdminScoreList> AdminScores(IZContext context, AdminScoreFilter filter, string search, string after, int first) =>
            throw new ParameterZException(context, NoAdminEditing);

        public async Task<ScoreVersionList> ListVersions(IZContext context, string scoreId, int first)
        {
            Score score = await Owned(context, scoreId);
            return new ScoreVersionList
            {
                Context = context,
                Score = score,
                ReleasedVersionNumber = score.ReleasedVersionNumber,
                Entries = (await Versions(context, scoreId)).OrderByDescending(v => v.VersionNumber).Take(Math.Max(0, first)).ToList(),
            };
        }

        public async Task<byte[]> LoadSource(IZContext context, string scoreId, uint versionNumber)
        {
            await Owned(context, scoreId);
            return (await Versions(context, scoreId)).FirstOrDefault(v => v.VersionNumber == versionNumber)?.FileVersion?.Data
                ?? throw new NotFoundZException(context, $"No version {versionNumber} of this score");
        }

        public Task<Score> CreateScore(IZContext context, string songId, string title, ScoreArrangementKind arrangementKind, SkillLevel? skillLevel) =>
            throw new ParameterZException(context, NoAdminEditing);

        public Task<Score> SetLicense(IZContext context, string scoreId, License license) =>
            throw new ParameterZException(context, NoAdminEditing);

        public Task<Score> SetPage(IZContext context, string scoreId, string pageId, ScoreArrangementKind? arrangementKind) =>
            throw new ParameterZException(context, NoAdminEditing);

        public Task AcceptOriginBytes(IZContext context, TuneUser user, string assetId, string contentType, byte[] bytes) =>
            throw new ParameterZException(context, NoAdminEditing);

        /// <summary>A live score of the caller's (any score for an admin), with its parts.</summary>
        private static async Task<Score> Owned(IZContext context, string scoreId)
        {
            Score score = (await context.QueryFor<Score>().Filter(s => s.Id == scoreId && s.DeletedAt == null)
                .FetchParts().LoadDataModelsAsync()).FirstOrDefault();
            if (score == null || score.UserId != ZContexts.CurrentUserId(context) && !ScoreVersionGate.IsAdmin(context))
            {
                throw new NotFoundZException(context, SongsQuery.NotFoundMessage);
            }
            return score;
        }

        private static Task<List<ScoreVersion>> Versions(IZContext context, string scoreId) =>
            context.QueryFor<ScoreVersion>().Filter(v => v.ScoreId == scoreId).Fetch(v => v.FileVersion).LoadDataModelsAsync();

        private static string ExtensionFor(string contentType) => contentType switch
        {
            "application/vnd.recordare.musicxml" => ".mxl",
            "audio/midi" => ".mid",
            "application/vnd.recordare.musicxml+xml" or "application/xml" or "text/xml" => ".xml",
            _ => null,
        };

        private static string Hex(byte[] bytes)
        {
            using SHA256 sha = SHA256.Create();
            return Convert.ToHexString(sha.ComputeHash(bytes)).ToLowerInvariant();
        }
    }
}
