using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// A score in the admin list, with its released version and its newest draft, if any.
    /// </summary>
    public class AdminScoreRow : TransientObject
    {
        public Score Score { get; set; }

        public uint? ReleasedVersionNumber { get; set; }

        public uint? NewestDraftVersionNumber { get; set; }

        public bool HasPendingDraft =>
            NewestDraftVersionNumber.HasValue &&
            (!ReleasedVersionNumber.HasValue || NewestDraftVersionNumber.Value > ReleasedVersionNumber.Value);
    }
}
