using System;
using IZ.Core.Data;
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
    }
}
