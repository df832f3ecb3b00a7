/*
 * Per-user record of points earned on a score part, owned by a user and stamped with its creation
 * time.
 */
using System.ComponentModel.DataAnnotations;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;

namespace Veldetro.Core.Grading.PracticePlanning {
  public interface IUserScoreHistory : IAmOwned<TuneUser>, ICreatedAt {
    [ApiDocs("0=whole score, negative=segmentIdx, positive=measureIdx")]
    long PlayableIndex { get; set; }

    /// <summary>
    /// The validation attribute caps this id at 16 characters.
    /// </summary>
    [MaxLength(16)]
    string ScorePartId { get; set; }

    /// <summary>
    /// Navigation objects are left out of output; the id strings carry the link instead.
    /// </summary>
    [OutputIgnore]
    ScorePart ScorePart { get; set; }

    string ScorePartScoreId { get; set; }

    [OutputIgnore]
    Score ScorePartScore { get; set; }

    ulong Points { get; set; }
  }
}
