using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// A score's versions, newest first, with the number of the one that is released.
    /// </summary>
    public class ScoreVersionList : TransientObject
    {
        public List<ScoreVersion> Entries { get; set; } = new List<ScoreVersion>();

        public Score Score { get; set; }

        public uint? ReleasedVersionNumber { get; set; }

        public uint? NewestDraftVersionNumber => Entries?
            .Where(v => v != null && (!ReleasedVersionNumber.HasValue || v.VersionNumber > ReleasedVersionNumber.Value))
            .Select(v => (uint?)v.VersionNumber)
            .Max();

        public bool HasPendingDraft => NewestDraftVersionNumber.HasValue;
    }
}
