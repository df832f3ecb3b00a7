/*
 * Extension methods that derive the part, segment and playable identifiers of a score history from
 * its score id, part id and playable index, plus a per-user history query for one score part.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Data;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;

namespace Veldetro.Core.Grading.PracticePlanning
{
    public static partial class UserScoreHistories
    {
        public static string GetScorePartUuid(this IUserScoreHistory history)
        {
            return ModelId.CreateChildId(history.ScorePartScoreId, history.ScorePartId);
        }

        public static string GetScoreSegmentUuid(this IUserScoreHistory history)
        {
            // Only negative indexes name a segment, so zero and positive indexes give null; the
            // segment number is the index's magnitude minus one, so -1 gives child "0" and -3
            // gives "2".
            if (history.PlayableIndex >= 0)
            {
                return null;
            }


            // This is a negative index, and represents which segment this history is for
            return ModelId.CreateChildId(history.GetScorePartUuid(), (Math.Abs(history.PlayableIndex)-1).ToString());

        }

        public static string GetPlayableUuid(this IUserScoreHistory history)
        {
            return PlayableIdentifier.GetPlayableUuid(history.ScorePartScoreId, history.ScorePartId, history.PlayableIndex);
        }

        public static IZQueryable<T> QueryForHistory<T>(this ScorePart scorePart, string userId, params long[] playables) where T : DataObject, IUserScoreHistory
        {
            // The query is scoped by the part's own context, score id and part id plus the given
            // user, and the playables array is passed through unchanged.
            var query = scorePart.Context.QueryFor<T>().FilterScorePart(userId, scorePart.ScoreId, scorePart.Id, playables);
            return query;
        }
    }
    
}
