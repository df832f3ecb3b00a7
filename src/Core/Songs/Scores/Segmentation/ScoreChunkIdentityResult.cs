/*
 * Immutable outcome of a chunk identity pass, built through two factories. Complete carries an
 * empty blocked-id list, no finding and a kept count. Incomplete carries the blocked score ids and
 * a finding, with Kept fixed at 0. PersistedRows is recorded in both cases.
 */
using System.Collections.Generic;

namespace Veldetro.Core.Songs.Scores.Segmentation
{
  public sealed class ScoreChunkIdentityResult
  {
    public ScoreChunkIdentityResult(bool isComplete,
      IReadOnlyList<string> blockedScoreIds,
      int persistedRows,
      int kept,
      string finding)
    {
      IsComplete = isComplete;
      BlockedScoreIds = blockedScoreIds;
      PersistedRows = persistedRows;
      Kept = kept;
      Finding = finding;
    }

    public bool IsComplete { get; }
    public IReadOnlyList<string> BlockedScoreIds { get; }
    public int PersistedRows { get; }
    public int Kept { get; }
    public string Finding { get; }

    public static ScoreChunkIdentityResult Complete(int persistedRows, int kept)
    {
      return new ScoreChunkIdentityResult(true, System.Array.Empty<string>(),
        persistedRows, kept, null);
    }

    public static ScoreChunkIdentityResult Incomplete(
      IReadOnlyList<string> blockedScoreIds,
      int persistedRows,
      string finding)
    {
      return new ScoreChunkIdentityResult(false, blockedScoreIds, persistedRows,
        0, finding);
    }
  }
}
