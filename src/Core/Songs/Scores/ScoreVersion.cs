using System;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Files;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// One numbered version of a score's source; a score's import points at its last and its current one.
    /// </summary>
    public class ScoreVersion : ModelId, ICreatedAt
    {
        public string ScoreGroup { get; set; }

        public string ScoreId { get; set; }

        public Score Score { get; set; }

        public uint VersionNumber { get; set; }

        public string FileVersionId { get; set; }

        public DataFileVersion FileVersion { get; set; }

        public ScoreVersionState State { get; set; }

        public DateTime CreatedAt { get; set; }

        public ScoreVersionSourceKind SourceKind { get; set; }

        public string CreatedById { get; set; }

        /// <summary>
        /// The caller's id of the upload that made the version, so that a repeated request finds it.
        /// </summary>
        public string OperationId { get; set; }

        /// <summary>
        /// The conversion options the source was read with, as JSON.
        /// </summary>
        public string Options { get; set; }

        public DateTime? ReleasedAt { get; set; }

        public string ReleasedById { get; set; }

        /// <summary>
        /// The SHA-256 of the source file, when its file version is loaded.
        /// </summary>
        [InputIgnore, OutputIgnore]
        public string Sha256 => FileVersion?.Checksum;
    }
}
