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
	/// <summary>
	/// Snapshot of one moment in a graded attempt: beat, measure, key, tempo and the expected notes
	/// still open at that point.
	/// </summary>
	public class GradeTimer : TransientObject, ICurrentTime, IAmInternal
	{
		private readonly decimal dgn;
		private readonly GradedAttempt _attempt;
		private readonly GradeTimer _last;
		public BeatRange BeatRange { get; }
		public long CurrentBeat { get; }
		/// <summary>
		/// Clamps CurrentBeat into the attempt's BeatStart..BeatStop; with start 4 and stop 20,
		/// beat 25 gives 20 and beat 1 gives 4.
		/// </summary>
		public long CurrentBeatBounded => Math.Max(_attempt.Options.BeatStart, Math.Min(_attempt.Options.BeatStop, CurrentBeat));
		public decimal CurrentTime { get; }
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
		/// Tries pending marks nearest in time first and returns the first mark that grades the
		/// note, so a farther mark is never tried once a nearer one matches; null when none match
		/// or nothing is pending.
		/// </summary>
		public Tuple<GradedMark, GradedNote> GradeNote(PlayedNote playedNote, int streak)
		{
			var pend = PendingMarks.Keys.ToList();
			// Time offsets are compared signed, so a mark earlier than the note sorts ahead of a
			// later one at the same distance.
			pend.Sort((a, b) => a.GetTimeOffset(playedNote).CompareTo(b.GetTimeOffset(playedNote)));
			foreach (var mark in pend)
			{
				var gd = mark.Grade(playedNote, streak);
				if (gd != null)
				{
					return Tuple.Create(mark, gd);
				}
			}

			return null;
		}

		public override string ToString()
		{
			return $"[{BeatRange}] {PendingNoteCount}x ";
		}
	}
}
