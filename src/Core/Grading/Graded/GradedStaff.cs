using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Exceptions;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
using static IZ.Core.Contexts.ZContexts;

#nullable disable

namespace Veldetro.Core.Grading.Graded
{
	/// <summary>
	/// Graded view of one staff: holds one GradedMeasure per measure inside the option's measure
	/// range, with tied notes linked across measure boundaries.
	/// </summary>
	[Table("GradedStaves")]
	public class GradedStaff : GradedObject
	{
		// Database-Driven Fields
		
		/// <summary>
		/// [DB] id of Staff being tested
		/// </summary>
		[ForeignKey(nameof(ExpectedStaff))]
		public long StaffIndex { get; set; }
		
		/// <summary>
		/// [DB] "current" attemptId
		/// </summary>
		[MaxLength(128)]
		[Column(nameof(AttemptId))]
		public string AttemptId { get; set; }

		/// <summary>
		/// [DB] each measure to be graded
		/// </summary>
		[ApiDocs("[DB] each measure to be graded")]
		[ApiFormat]
		public List<GradedMeasure> GradedMeasures { get; set; } = new List<GradedMeasure>();

		/// <summary>
		/// [DB] current attempt this graded staff is a part of
		/// </summary>
		[InputIgnore]
		[JsonIgnore]
		public GradedAttempt Attempt { get; set; }

		/// <summary>
		/// [T] staff to be graded
		/// </summary>
		[ApiDocs("[T] The music staff being tested")]
		[NotMapped]
		[InputIgnore]
		[JsonIgnore]
		public Staff ExpectedStaff { get; set; }
		
		/// <summary>
		/// Scoring for this staff compares against the expected staff, so it stays null until the
		/// main constructor or LoadExpectedParts sets it.
		/// </summary>
		internal override IScoreComponent ScoreComponent => ExpectedStaff;
		
		/// <summary>
		/// [T] list of notes played on this staff/one per measure
		/// </summary>
		[OutputIgnore, NotMapped]
		public override List<Recording.PlayedNote> PlayedNotes => GradedMeasures.SelectMany(s => s.PlayedNotes).ToList();

		/// <summary>
		/// [T] resolve single GradedMeasure that is not yet complete
		/// </summary>
		[InputIgnore]
		[JsonIgnore]
		public GradedMeasure PendingMeasure => GradedMeasures.FirstOrDefault(m => !m.IsComplete);
		
		/// <summary>
		/// [T] true when all GradedMeasures are complete
		/// </summary>
		[InputIgnore]
		[JsonIgnore]
		public bool IsComplete => GradedMeasures.All(n => n.IsComplete);

		/// <summary>
		/// required ctor for db loader
		/// </summary>
		public GradedStaff() : base(null, null, null) {}

		/// <summary>
		/// main ctor: preheat & build up graded measures
		/// </summary>
		internal GradedStaff(IZContext context, Staff staff, GradingOptions opts, GradedAttempt attempt) : base(context, opts, attempt.GetChildId(staff.GetScoreUuid()))
		{
			// Both the reference and the stored key are set, so the row can be saved and later
			// matched back to its staff.
			ExpectedStaff = staff;
			StaffIndex = staff.Id;
			Attempt = attempt;
			AttemptId = attempt.Id;
			// The list starts non-empty from its initializer only in principle; clearing keeps the
			// build from stacking on a reused instance.
			GradedMeasures.Clear();
			// Open ties keyed by semitone number, kept across measures so a tie that starts in one
			// measure can close in the next.
			var tieToPrevNoteByPitch = new Dictionary<int, GradedNote>();
			// An empty staff throws rather than yielding a staff with no measures, which would
			// count as complete.
			if (!staff.Measures.Any())
			{
				throw new InternalZException(Context, "No measures in staff");
			}
			// Starts at -1 before the first measure; each built measure hands its last mark hash
			// to the next one.
			var lastMarkHash = -1;
			for (int i = 0; i < staff.Measures.Count; i++)
			{
				// Measures outside the range add no GradedMeasure, and lastMarkHash and open ties
				// carry over the gap to the next measure in range.
				if (!opts.MeasureRange.ContainsValue((int) staff.Measures[i].Id))
				{
					Debug(Log,"[MEASURE] skip {i}: {range} <> {beatRange}: {marks}", i, staff.Measures[i].GetBeatRange(), opts.BeatRange, staff.Measures[i].Marks.Count());
					continue;
				}
				var measure = new GradedMeasure(context, staff.Measures[i], opts, ExpectedStaff, this, lastMarkHash);
				GradedMeasures.Add(measure);
				lastMarkHash = measure.LastMarkHash;
				// check for ties
				foreach (var gradedMark in measure.GradedMarks)
				{
					foreach (var gradedNote in gradedMark.GradedNotes)
					{
						// Ties match by semitone number, so pitches spelled differently with the
						// same semitone still pair.
						var semitone = gradedNote.ExpectedNote.Pitch.ToSemitoneNumber();
						if (NoteFlags.IsTiedToPriorNote(gradedNote.ExpectedNote.Flags))
						{
							// A tied-to-prior note with no open tie at that semitone stays
							// unlinked.
							if (tieToPrevNoteByPitch.TryGetValue(semitone, out var prevTiedNote))
							{
								// we found a pitch match for the tied note
								prevTiedNote.NextTiedNote = gradedNote;
								// Removing closes the tie, so a later tied-to-prior note at this
								// pitch does not link to the same start.
								tieToPrevNoteByPitch.Remove(semitone);
							}
						}
						// update tie 
						if (NoteFlags.IsTiedToNextNote(gradedNote.ExpectedNote.Flags))
						{
							// there's a note now flagged for tie-ness: (would override previous pitch if more than tie is found)
							tieToPrevNoteByPitch[semitone] = gradedNote;
						}
					}
				}
			}
		}

		/// <summary>
		/// re-hydrate staff (from db retreival)
		/// </summary>
		internal void LoadExpectedParts(Staff staff, GradingOptions opts)
		{
			// Rehydration after loading: the expected score objects are not stored, so they are
			// reattached here by matching measure ids.
			Options = opts;
			ExpectedStaff = staff;
			for (int i = 0; i < GradedMeasures.Count; i++)
			{
				var measure = 
				staff.Measures.FirstOrDefault(s => s.Id == GradedMeasures[i].MeasureIndex);
				if (measure is null)
				{
					// A stored measure whose id is no longer in the staff is logged and left
					// without expected parts instead of failing the whole load.
					Error(Log, "[ATTEMPT] missing measure {id}", GradedMeasures[i].MeasureIndex);
				}
				else
				{
					GradedMeasures[i].LoadExpectedParts(measure, opts);
				}
			}
		}

		/// <summary>
		/// pass on rollup command to all GradedMeasures
		/// </summary>
		public override void RollupRange(IScoreTimeRange timeRange = null) => ((IGradedObject) this).RollupChildren(timeRange);

		/// <summary>
		/// Builds a new list on each read, so adding to it does not change GradedMeasures.
		/// </summary>
		public override List<IGradedObject> GradedChildren => GradedMeasures.Cast<IGradedObject>().ToList();
	}
}
