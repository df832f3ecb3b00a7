using System.Linq;
using IZ.Core.Data;

namespace Veldetro.Core.Grading.PracticePlanning
{
    public static partial class UserScoreHistories
    {
        /// <summary>
        /// A user's histories of one score part; with playable indexes given, only those scopes.
        /// </summary>
        public static IZQueryable<T> FilterScorePart<T>(this IZQueryable<T> query, string userId, string scoreId, string scorePartId, params long[] playables)
            where T : IUserScoreHistory
        {
            query = query.Filter(h => h.UserId == userId && h.ScorePartScoreId == scoreId && h.ScorePartId == scorePartId);
            return playables == null || playables.Length == 0 ? query : query.Filter(h => playables.Contains(h.PlayableIndex));
        }
    }
}
