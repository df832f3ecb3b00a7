/*
 * Builds and parses underscore-joined playable IDs of the form [index_][partId_]scoreId. The
 * string constructor reverses GetPlayableUuid, reading fields from the right.
 */
using System;
using System.Linq;

namespace Veldetro.Core.Songs.Scores.Playables;

public class PlayableIdentifier
{
    public const string PlayableSeparator = "_";

    /// <summary>
    /// One field gives only ScoreId, two give part and score, and three also parse the leading
    /// index with long.Parse, which throws on non-numeric text. More than three fields throw.
    /// </summary>
    public PlayableIdentifier(string id)
    {
        var splits = id.Split(PlayableSeparator);

        if (splits.Length > 3)
        {
            throw new ArgumentException($"Invalid playable ID {id}");
        }

        ScoreId = splits.Last();

        if (splits.Length >= 2)
        {
            ScorePartId = splits[^2];

            if (splits.Length == 3)
            {
                PlayableIndex = long.Parse(splits[0]);
            }
        }
    }

    public PlayableIdentifier(string scoreId, string? scorePartId, long? playableIndex )
    {
        ScoreId = scoreId;
        ScorePartId = scorePartId;
        PlayableIndex = playableIndex;
    }

    public string ScoreId { get; }
    public string? ScorePartId { get; }
    public long? PlayableIndex { get; }

    public override string ToString() =>
        GetPlayableUuid(ScoreId, ScorePartId, PlayableIndex);

    public static PlayableIdentifier ForAttemptAfterReview(string scoreId, string scorePartId) =>
        new(scoreId, scorePartId, null);

    /// <summary>
    /// A null part returns the bare score ID. A null or zero index is omitted, so ("s1", "p2", 0)
    /// gives "p2_s1", while ("s1", "p2", -3) gives "-3_p2_s1".
    /// </summary>
    public static string GetPlayableUuid(string scoreId, string? scorePartId, long? playableIndex = default)
    {
        if (scorePartId == null)
        {
            return scoreId;
        }

        var inner = $"{scorePartId}_{scoreId}";

        return playableIndex == null || playableIndex == 0
            ? inner
            : $"{playableIndex}_{inner}";
    }
}
