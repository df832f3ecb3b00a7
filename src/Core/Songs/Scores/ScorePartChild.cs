/*
 * Base for records stored under a score part; each keeps the part id and score id beside links to
 * both objects, and AssignPart fills all four from one part so they stay in step.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data.Attributes;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// Anything stored under a part (staves, spans, changes); its key is Id with the part and score
    /// ids.
    /// </summary>
    public abstract class ScorePartChild : ScoreBase
    {
        public override long Id { get; set; }

        [ApiFormat(nameof(MarkFormat.Full)), MaxLength(16)] public string ScorePartId { get; set; }
        [JsonIgnore] public ScorePart ScorePart { get; set; }

        /// <summary>
        /// Mapped to the ScoreId column, so each child row carries its score's id.
        /// </summary>
        [ApiDocs("[DB] topmost score ID")]
        [Column("ScoreId")] [MaxLength(128)] [ApiFormat(nameof(MarkFormat.Full))] public string ScorePartScoreId { get; set; }
        [JsonIgnore] public Score ScorePartScore { get; set; }

        /// <summary>
        /// Joins part id and score id with a hyphen: part "P1" in score "S9" gives "P1-S9".
        /// </summary>
        public override string GetParentUuid() => $"{ScorePartId}-{ScorePartScoreId}";

        /// <summary>
        /// ScorePart calls this when it creates a child and when it re-links its staves, spans and
        /// changes.
        /// </summary>
        internal void AssignPart(ScorePart part)
        {
            ScorePart = part;
            ScorePartId = part.Id;
            ScorePartScore = part.Score;
            ScorePartScoreId = part.ScoreId;
        }
    }
}
