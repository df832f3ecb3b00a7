/*
 * Base for items placed inside a measure, carrying the measure's Id and the staff, part and score
 * keys under the same column names Measure uses, each paired with a navigation property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Time;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;


namespace Veldetro.Core.Songs.Scores {
    public abstract class MeasureChild : ScoreBase {
        [Observable] public override long Id { get; set; }

        [ApiDocs("[DB]"), ApiFormat(Full), Observable] public long MeasureId { get; set; }
        [JsonIgnore] public Measure Measure { get; set; }

        [Column("StaffId")] [ApiFormat(Full)] public long MeasureStaffId { get; set; }
        [JsonIgnore] public Staff MeasureStaff { get; set; }

        [Column("ScorePartId")] [ApiFormat(Full), MaxLength(16)] public string MeasureStaffScorePartId { get; set; }
        [JsonIgnore] public ScorePart MeasureStaffScorePart { get; set; }

        [ApiDocs("[DB] topmost score ID")]
        [Column("ScoreId")] [MaxLength(128)] [ApiFormat(Full)] public string MeasureStaffScorePartScoreId { get; set; }
        [JsonIgnore] public Score MeasureStaffScorePartScore { get; set; }

        /// <summary>
        /// The Id doubles as the item's beat number.
        /// </summary>
        [OutputIgnore] public long BeatNumber => Id;

        /// <summary>
        /// Prefixes MeasureId to the key format Measure.GetParentUuid builds: measure 7 of staff 3,
        /// part P1, score abc gives 7-3-P1-abc.
        /// </summary>
        public override string GetParentUuid() => $"{MeasureId}-{MeasureStaffId}-{MeasureStaffScorePartId}-{MeasureStaffScorePartScoreId}";
    }
}
