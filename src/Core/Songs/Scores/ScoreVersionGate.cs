using IZ.Core.Auth;
using IZ.Core.Contexts;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// Score versioning: while it is on, a score no version of which has been released is seen
    /// only by its owner and by admins.
    /// </summary>
    public static class ScoreVersionGate
    {
        public static bool IsEnabled { get; set; } = true;

        public static bool IsAdmin(IZContext context) => context?.CurrentIdentity?.IZUser?.Role >= ZUserRole.Admin;

        public static bool Allows(Score score, string userId, bool isAdmin) =>
            !IsEnabled || score.ReleasedVersionNumber.HasValue || isAdmin
            || (!string.IsNullOrEmpty(score.UserId) && score.UserId == userId);
    }
}
