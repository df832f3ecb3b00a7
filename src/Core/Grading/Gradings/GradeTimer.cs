/*
 * Holds a snapshot of grading state for a single beat of an attempt. The constructor picks which
 * marks can be graded (PossibleMarks) and which still wait for notes (PendingMarks), then fixes
 * BeatRange, the beat span this snapshot covers, and NextBeatChangeTime. It also derives the
 * measure, tempo, key, segment and chunk at CurrentBeat. GradeNote then matches played notes
 * against the pending marks. A caller passes the previous timer as last, so a new one can tell
 * whether the same beat is being rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Gradings
{
	public class GradeTimer : TransientObject, ICurrentTime, IAmInternal
	{
		private readonly decimal dgn;
		private readonly GradedAttempt _attempt;
		private readonly GradeTimer _last;
		public BeatRange BeatRange { get; }
		public long CurrentBeat { get; }
		/// <summary>
		/// Clamps CurrentBeat into the attempt's BeatStart..BeatStop range.
		/// </summary>
		public long CurrentBeatBounded => Math.Max(_attempt.Options.BeatStart, Math.Min(_attempt.Options.BeatStop, CurrentBeat));
		public decimal CurrentTime { get; }
		/// <summary>
		/// In wait-for-me mode this is decimal.MaxValue, because there the beat does not advance
		/// with time.
		/// </summary>
		public decimal NextBeatChangeTime => dgn;
		public long CurrentMeasureIndex { get; }
		public ScoreSegment CurrentSegment { get; }
		public ScoreChunk CurrentChunk { get; private set; }
		public int CurrentBeatIndex { get; private set; }
		public KeySignature CurrentKeySignature { get; }
		public ScoreTempo CurrentTempo { get; }
		public List<PlayedNote> PressedNotes { get; }
		public Dictionary<GradedMark, List<GradedNote>> PendingMarks { get; }
		public Dictionary<GradedMark, List<GradedNote>> PossibleMarks { get; }
		public int PendingNoteCount { get; }


		/// <summary>
		/// Flattens the pending lists into a new list on every access.
		/// </summary>
		public List<GradedNote> PendingNotes => PendingMarks.SelectMany(p =>
		{
			return p.Value;
		}).ToList();

		public List<GradedNote> PossibleNotes => PossibleMarks.SelectMany(p =>
		{
			return p.Value;
		}).ToList();


		public List<GradedMeasure> CurrentMeasures { get; }
		public List<GradedMeasure> PendingMeasures { get; }

		/// <summary>
		/// Timed play grades a mark from a beat before it to a beat after it. Wait-for-me waits on
		/// one step, the marks of the first beat at or after the given one that still has notes to
		/// play; a timer rebuilt on the beat of a step that had notes moves on to the next step.
		/// </summary>
		public GradeTimer(GradedAttempt attempt, List<GradedStaff> staves, GradingOptions opts, long beat, decimal time, GradeTimer last)
			: base(attempt.Context)
		{
			_attempt = attempt;
			var scorePart = attempt.ExpectedScorePart;
			// Marks whose notes are all grading-skipped are dropped, and the rest are ordered by
			// beat, so FirstOrDefault below finds the earliest step.
			var marks = staves.SelectMany(s => s.GradedMeasures).SelectMany(m => m.GradedMarks)
				.Where(m => m.GradedNotes.Any(n => !n.IsGradingSkipped))
				.OrderBy(m => m.ExpectedMark.BeatNumber)
				.ToList();
			PendingMarks = new Dictionary<GradedMark, List<GradedNote>>();
			PossibleMarks = new Dictionary<GradedMark, List<GradedNote>>();
			PressedNotes = new List<PlayedNote>();
			CurrentTime = time;

			if (opts.WaitForMe)
			{
				var from = last != null && last.CurrentBeat == beat && last.PendingNoteCount > 0 ? beat + 1 : beat;
				var step = marks.FirstOrDefault(m => m.ExpectedMark.BeatNumber >= Math.Max(from, opts.BeatStart)
				                                     && m.ExpectedMark.BeatNumber < opts.BeatStop);
				// With no step left, the timer sits at BeatStop, or at beat if that is already
				// later.
				CurrentBeat = step?.ExpectedMark.BeatNumber ?? Math.Max(beat, opts.BeatStop);
				foreach (var mark in marks.Where(m => step != null && m.ExpectedMark.BeatNumber == step.ExpectedMark.BeatNumber))
				{
					var notes = mark.GradedNotes.Where(n => !n.IsGradingSkipped).ToList();
					PossibleMarks[mark] = notes;
					PendingMarks[mark] = notes;
				}

				// The range runs to the next mark's beat, or to BeatStop when no mark follows. Max
				// keeps the range from running backwards.
				var next = marks.FirstOrDefault(m => m.ExpectedMark.BeatNumber > CurrentBeat)?.ExpectedMark.BeatNumber ?? opts.BeatStop;
				BeatRange = new BeatRange(CurrentBeat, Math.Max(CurrentBeat, next));
				dgn = decimal.MaxValue;
			}
			else
			{
				CurrentBeat = beat;
				// The tolerance is one beat's length at the current tempo, measured in beat-number
				// units.
				var window = scorePart.GetTempoAtBeatNumber(beat).SingleBeatDuration;
				var changes = new List<long>();
				foreach (var mark in marks)
				{
					var at = mark.ExpectedMark.BeatNumber;
					// Both edges of every mark's window are collected as points where the set of
					// possible marks changes. For example, with a window of 480 and a mark at 960,
					// the edges are 480 and 1440, and the mark is possible for beats 480 to 1439.
					changes.Add(at - window);
					changes.Add(at + window);
					if (beat < at - window || beat >= at + window) continue;
					PossibleMarks[mark] = mark.GradedNotes.Where(n => !n.IsGradingSkipped).ToList();
					var open = mark.GradedNotes.Where(n => !n.IsComplete).ToList();
					if (open.Any()) PendingMarks[mark] = open;
				}

				// The nearest edge after beat ends this snapshot. In the example, beat 500 gives
				// nextBeat 1440 and a BeatRange of 500..1439.
				var nextBeat = changes.Where(b => b > beat).DefaultIfEmpty(long.MaxValue).Min();
				BeatRange = new BeatRange(beat, nextBeat == long.MaxValue ? beat : nextBeat - 1);
				dgn = nextBeat == long.MaxValue ? decimal.MaxValue : scorePart.GetTimeOfBeatNumber(nextBeat);
			}

			PendingNoteCount = PendingMarks.Values.Sum(n => n.Count);
			CurrentTempo = scorePart.GetTempoAtBeatNumber(CurrentBeat);
			CurrentKeySignature = scorePart.GetKeySignature(CurrentBeat);

			var measures = staves.SelectMany(s => s.GradedMeasures).ToList();
			CurrentMeasures = measures.Where(m => m.ExpectedMeasure.BeatNumber <= CurrentBeat
			                                      && CurrentBeat < m.ExpectedMeasure.BeatNumber + m.ExpectedMeasure.BeatDuration).ToList();
			// If no measure contains CurrentBeat, the index falls back to the last measure that
			// starts at or before it, and then to 0.
			CurrentMeasureIndex = CurrentMeasures.FirstOrDefault()?.MeasureIndex
			                      ?? measures.LastOrDefault(m => m.ExpectedMeasure.BeatNumber <= CurrentBeat)?.MeasureIndex
			                      ?? 0;
			PendingMeasures = PendingMarks.Keys.Select(m => m.Measure).Concat(CurrentMeasures).Distinct().ToList();

			var measure = CurrentMeasures.FirstOrDefault()?.ExpectedMeasure;
			// Counts whole beats since the start of the measure. For example, a measure at 1920
			// with a beat length of 480 gives index 1 at beat 2400. The Max guards against
			// dividing by zero.
			CurrentBeatIndex = measure == null ? 0 : (int) ((CurrentBeat - measure.BeatNumber) / Math.Max(1, CurrentTempo.SingleBeatDuration));
			// Takes the last segment and chunk starting at or before CurrentBeat, and falls back
			// to the first when none does.
			CurrentSegment = scorePart.Segments.LastOrDefault(s => s.BeatNumber <= CurrentBeat) ?? scorePart.Segments.FirstOrDefault();
			CurrentChunk = CurrentSegment?.Chunks.LastOrDefault(c => c.BeatNumber <= CurrentBeat) ?? CurrentSegment?.Chunks.FirstOrDefault();
		}

		public Tuple<GradedMark, GradedNote> GradeNote(PlayedNote playedNote, int streak)
		{
			var pend = PendingMarks.Keys.ToList();
			// Marks are tried in order of their time offset to the played note, as computed by
			// GetTimeOffset, so the first mark that accepts the note wins.
			pend.Sort((a, b) => a.GetTimeOffset(playedNote).CompareTo(b.GetTimeOffset(playedNote)));
			foreach (var mark in pend)
			{
				var gd = mark.Grade(playedNote, streak);
				if (gd != null)
				{
					return Tuple.Create(mark, gd);
				}
			}

			// Null means no pending mark accepted the note.
			return null;
		}

		public override string ToString()
		{
			return $"[{BeatRange}] {PendingNoteCount}x ";
		}
	}
}
