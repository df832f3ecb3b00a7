/*
 * Operations on scores and their versions: uploads, releases, listings, source loading, creation
 * and metadata changes, each taking the caller's context.
 */
using System.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Users;

namespace Veldetro.Core.Songs.Scores {
  public interface IScoreVersionEditor {
    /// <summary>
    /// Takes the content type, SHA-256 digest, byte length and an operation id up front, and
    /// returns a grant; CompleteUpload is keyed by an upload id instead of the score id.
    /// </summary>
    Task<ScoreVersionGrant> RequestUpload(IZContext context, string scoreId, string contentType, string sha256, long length, string operationId);
    Task<ScoreVersion> CompleteUpload(IZContext context, string uploadId);
    /// <summary>
    /// expectedReleasedVersionNumber and license are nullable, so either may be left unset.
    /// </summary>
    Task<ScoreVersion> Release(IZContext context, string scoreId, uint versionNumber, uint? expectedReleasedVersionNumber, string reason, License? license);
    /// <summary>
    /// Pages through results with an after cursor and a first count.
    /// </summary>
    Task<AdminScoreList> AdminScores(IZContext context, AdminScoreFilter filter, string search, string after, int first);
    Task<ScoreVersionList> ListVersions(IZContext context, string scoreId, int first);
    Task<byte[]> LoadSource(IZContext context, string scoreId, uint versionNumber);
    Task<Score> CreateScore(IZContext context, string songId, string title, ScoreArrangementKind arrangementKind, SkillLevel? skillLevel);
    Task<Score> CreateMyScore(IZContext context, string title);
    Task<Score> SetLicense(IZContext context, string scoreId, License license);
    Task<Score> SetPage(IZContext context, string scoreId, string pageId, ScoreArrangementKind? arrangementKind);
    Task AcceptOriginBytes(IZContext context, TuneUser user, string assetId, string contentType, byte[] bytes);
  }
}
