/*
 * Item attached to a mark, carrying its own id and the full chain of keys and navigation objects
 * up through mark, measure, staff, score part and score.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Time;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Scores {
  public interface IMarkChild : IBeatSpan {
    long Id { get; set; }
    string ParentUuid { get; set; }
    long MarkId { get; set; }
    ushort MarkVoice { get; set; }
    Mark Mark { get; set; }
    long MarkMeasureId { get; set; }
    Measure MarkMeasure { get; set; }
    long MarkMeasureStaffId { get; set; }
    Staff MarkMeasureStaff { get; set; }
    /// <summary>
    /// Score part id is capped at 16 characters, the same cap as in IUserScoreHistory.
    /// </summary>
    [MaxLength(16)]
    string MarkMeasureStaffScorePartId { get; set; }
    ScorePart MarkMeasureStaffScorePart { get; set; }
    string MarkMeasureStaffScorePartScoreId { get; set; }
    Score MarkMeasureStaffScorePartScore { get; set; }
  }
}
