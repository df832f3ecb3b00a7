/*
 * Base for records that belong to a Mark, such as notes. It keeps its own copy of each part of the
 * mark's composite key (mark id, voice, measure, staff, score part, score) together with
 * navigations. From these it builds a parent string that is stored as ParentUuid when the record
 * is saved. That string, prefixed with the record's own Id, also serves as its uuid.
 */
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores
{
    public abstract class MarkChild : ModelKey<long>, IMarkChild, IBeatSpan
    {
        public override long Id { get; set; }

        [MaxLength(255), ApiFormat(nameof(MarkFormat.Full))]
        public string? ParentUuid { get; set; }
		[ApiFormat(nameof(MarkFormat.Full))]
		public long MarkId { get; set; }

		[ApiFormat(nameof(MarkFormat.Full))]
		public ushort MarkVoice { get; set; }
        public ushort Voice => MarkVoice;
		[JsonIgnore]
		public Mark Mark { get; set; }

		[ApiFormat(nameof(MarkFormat.Full)), Column("MeasureId")]
		public long MarkMeasureId { get; set; }
		[JsonIgnore]
		public Measure MarkMeasure { get; set; }

		[ApiFormat(nameof(MarkFormat.Full)), Column("StaffId")]
		public long MarkMeasureStaffId { get; set; }
		[JsonIgnore]
		public Staff MarkMeasureStaff { get; set; }

		[ApiFormat(nameof(MarkFormat.Full)), Column("ScorePartId")]
        [MaxLength(16)]
        public string MarkMeasureStaffScorePartId { get; set; } = null!;
        [JsonIgnore]
        public ScorePart MarkMeasureStaffScorePart { get; set; } = null!;

		[ApiDocs("[DB] topmost score ID"), Column("ScoreId"), 
			MaxLength(128)]
		[ApiFormat(nameof(MarkFormat.Full))]
		public string MarkMeasureStaffScorePartScoreId { get; set; } = null!;
		[JsonIgnore]
		public Score MarkMeasureStaffScorePartScore { get; set; } = null!;

        [OutputIgnore]
        public long BeatNumber => MarkId;
		[ApiDocs("[DB] How long the rest/note/jump lasts, in MilliBeats")]
        public long BeatDuration { get; set; }
		
		/// <summary>
		/// Joins the key parts with dashes. For example, MarkId 480, voice 1, measure 3, staff 2,
		/// part "P1" and score "S" give "480-1-3-2-P1-S".
		/// </summary>
		public string GetParentUuid() => 
			$"{MarkId}-{Voice}-{MarkMeasureId}-{MarkMeasureStaffId}-{MarkMeasureStaffScorePartId}-{MarkMeasureStaffScorePartScoreId}";

        /// <summary>
        /// Prefixes the child's own Id, e.g. Id 7 gives "7-480-1-3-2-P1-S".
        /// </summary>
        public virtual string GetScoreUuid() =>
			$"{Id}-{GetParentUuid()}";

        /// <summary>
        /// ParentUuid is recomputed on every save, so it follows any change to the key fields.
        /// </summary>
        public void OnSavingData(DataState state) =>
			ParentUuid = GetParentUuid();

        protected override string UuidId => GetScoreUuid();

        protected MarkChild() : base(null) {
        }
    }
}
