using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Themes;
using Veldetro.Core.Themes.Colors;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Gradings
{
	/// <summary>
	///  THE FALLING NOTES BARS: a bar per sounded note, spanning the time from its beat
	///  to its end, placed on a rail that scrolls toward the keyboard.
	/// </summary>
	public static class FallingNotes
	{
		/// <summary>
		///  How far ahead the rail shows a note, in seconds: 3 s at the default 100 % speed.
		/// </summary>
		public const double LookaheadSeconds = 3.0;

		/// <summary>
		///  The shortest fraction of the window a bar spans down the rail, so that a very
		///  short note still draws as something.
		/// </summary>
		public const float MinimumBarFraction = 0.015f;

		/// <summary>
		///  THE BARS OF AN ATTEMPT: the expected note of every graded note in the attempt,
		///  each bar carrying its grade.
		/// </summary>
		public static List<FallingNote> For(GradedAttempt attempt)
		{
			return Build(attempt.ExpectedScorePart, attempt.AllMarks.SelectMany(m => m.GradedNotes).Select(n => (n.ExpectedNote, (GradedNote) n)));
		}

		/// <summary>
		///  THE BARS OF A REVIEW: the score's own notes whose beat lies in [start, end),
		///  limited to the given voices (all voices when none are given), without grades.
		/// </summary>
		public static List<FallingNote> ForReview(ScorePart part, IReadOnlyCollection<ushort> voices, long start, long end)
		{
			return Build(part, part.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).SelectMany(m => m.Notes).Where(n => n.BeatNumber >= start && n.BeatNumber < end && (voices.Count == 0 || voices.Contains(n.MarkVoice))).Select(n => (n, (GradedNote) null)));
		}

		//  BUILDING BARS: one bar per sounded note (rests and pitchless notes are skipped),
		//  taken in beat then pitch order.  A note tied to the prior note of the same pitch
		//  and voice stretches that bar's end instead of starting a new one.  Melody voices
		//  are the right hand, bass voices the left, any other voice has no hand.

		private static List<FallingNote> Build(ScorePart part, IEnumerable<(Note Note, GradedNote Graded)> source)
		{
			var melody = new HashSet<ushort>(part.MelodyVoices);
			var bass = new HashSet<ushort>(part.BassVoices);
			var bars = new List<FallingNote>();
			// Keyed by semitone and voice, so ties in one voice never join a bar of another voice
			// at the same pitch.
			var open = new Dictionary<(short, ushort), FallingNote>();
			foreach (var (note, graded) in source
				.Where(n => n.Note.Pitch != null && !n.Note.Flags.HasFlag(NoteFlag.Rest))
				.OrderBy(n => n.Note.BeatNumber)
				.ThenBy(n => n.Note.Pitch.ToSemitoneNumber()))
			{
				var semitone = note.Pitch.ToSemitoneNumber();
				var voiceKey = (semitone, note.MarkVoice);
				var end = BeatToTime.GetTimeOfBeatNumber(part, SongBeatSpans.GetBeatEndNumber(note));
				// Only a tie whose end is not earlier than the open bar's end stretches it, so a
				// bar never shrinks; a tie with no open bar of the same pitch and voice starts a
				// bar of its own.
				if (note.Flags.IsTiedToPriorNote() && open.TryGetValue(voiceKey, out var tied) && tied.End <= end)
				{
					tied.End = end;
					continue;
				}
				// Melody is checked first, so a voice listed as both melody and bass reads as the
				// right hand.
				var hand = !melody.Contains(note.MarkVoice) ? !bass.Contains(note.MarkVoice) ? FallingHand.Unknown : FallingHand.Left : FallingHand.Right;
				var bar = new FallingNote(note.Pitch, note.BeatNumber, BeatToTime.GetTimeOfBeatNumber(part, note.BeatNumber), end, hand, graded);
				bars.Add(bar);
				// The newest bar of a pitch and voice replaces the older one, so a later tie
				// extends only the latest bar.
				open[voiceKey] = bar;
			}
			// Bars are added in beat order, but this sort puts them in time order, which the
			// bisect in Visible relies on.
			bars.Sort((a, b) => a.Start.CompareTo(b.Start));
			return bars;
		}

		/// <summary>
		///  WHERE THE ATTEMPT IS IN SCORE TIME: the timer's current time, or, when waiting
		///  for the player, the time of the timer's current beat.
		/// </summary>
		public static decimal Now(GradedAttempt attempt)
		{
			if (!attempt.Options.WaitForMe) return attempt.Timer.CurrentTime;
			return TimeOf(attempt.ExpectedScorePart, attempt.Timer.CurrentBeat);
		}

		/// <summary>
		///  The moment of a beat; beats before 0 (a count-in) are timed backwards at the
		///  tempo of beat 0.
		/// </summary>
		public static decimal TimeOf(ScorePart part, long beat)
		{
			// A count-in beat of -2 is placed at minus the time two beats take at beat 0's tempo,
			// so it falls before the first note.
			if (beat < 0) return -BeatToTime.GetTempoAtBeatNumber(part, 0).GetTimeDuration(-beat);
			return BeatToTime.GetTimeOfBeatNumber(part, beat);
		}

		/// <summary>
		///  The window the rail scales by: the lookahead seconds times the speed as a
		///  fraction of 100 % (100 % when no speed is set).
		/// </summary>
		public static decimal Window(GradedAttempt attempt)
		{
			// A speed of 50 gives a 1.5 s window and 200 gives 6 s; zero or a negative speed
			// counts as 100 %.
			var speed = attempt.Options.Speed > 0 ? (decimal) attempt.Options.Speed / 100m : 1m;
			return (decimal) LookaheadSeconds * speed;
		}

		/// <summary>
		///  THE BARS IN VIEW: of the bars (sorted by start), those still sounding now that
		///  start within the window.  A bisect skips the bars that started more than
		///  <see cref="Longest" /> before now, as none of them can still be sounding.
		/// </summary>
		public static IEnumerable<FallingNote> Visible(IReadOnlyList<FallingNote> bars, decimal now, decimal window, decimal longest)
		{
			int lo = 0, hi = bars.Count;
			// A bar that started before now minus the longest length has ended by now, so the
			// search can start after it.
			var since = now - longest;
			while (lo < hi)
			{
				var mid = (lo + hi) / 2;
				if (bars[mid].Start < since) lo = mid + 1;
				else hi = mid;
			}
			// Bars are in start order, so the first one past now plus window ends the scan.
			for (var i = lo; i < bars.Count && bars[i].Start <= now + window; i++)
			{
				// Bars that have already ended are passed over but do not stop the scan.
				if (bars[i].End <= now) continue;
				yield return bars[i];
			}
		}

		/// <summary>
		///  THE LONGEST BAR: the greatest length of any bar (0 when there are none).
		/// </summary>
		public static decimal Longest(IReadOnlyList<FallingNote> bars)
		{
			return bars.Count == 0 ? 0m : bars.Max(b => b.End - b.Start);
		}

		/// <summary>
		///  THE BAR'S SPAN ON THE RAIL: the fractions of the window from now at which the bar
		///  starts and ends, clamped to 0..1; the tail is kept at least
		///  <see cref="MinimumBarFraction" /> past the head before clamping.
		/// </summary>
		public static (float head, float tail) Span(FallingNote bar, decimal now, decimal window)
		{
			// A zero or negative window would divide by zero or flip the rail, so every bar
			// collapses to 0.
			if (window <= 0) return (0, 0);
			var head = (float) ((bar.Start - now) / window);
			var tail = (float) ((bar.End - now) / window);
			// With a head of 0.5 and a zero-length note, the tail becomes 0.515, before either is
			// clamped.
			tail = System.Math.Max(tail, head + MinimumBarFraction);
			return (System.Math.Max(0, System.Math.Min(1, head)), System.Math.Max(0, System.Math.Min(1, tail)));
		}

		/// <summary>
		///  HAND COLOURS: primary for the right hand, secondary for the left; a bar with no
		///  hand reads grey.
		/// </summary>
		public static TuneColorSet HandColors(FallingHand hand)
		{
			switch (hand)
			{
				case FallingHand.Right: return TuneColors.Primary;
				case FallingHand.Left: return TuneColors.Secondary;
				default: return TuneColors.Gray;
			}
		}

		/// <summary>
		///  THE HAND LETTER (empty for a bar with no hand).
		/// </summary>
		public static string HandLabel(FallingHand hand)
		{
			switch (hand)
			{
				case FallingHand.Right: return "R";
				case FallingHand.Left: return "L";
				default: return "";
			}
		}

		/// <summary>
		///  WHERE A NOTE SITS IN THE KEYBOARD BAND: the key with its semitone, or no key and
		///  -1 / 1 when the semitone lies below / above all keys (0 otherwise).
		/// </summary>
		public static (KeyLane? Lane, int Overhang) Lane(IReadOnlyList<KeyLane> keys, short semitone)
		{
			if (keys.Count == 0) return (null, 0);
			foreach (var key in keys)
			{
				if (key.Semitone == semitone) return (key, 0);
			}
			var lo = keys.Min(k => k.Semitone);
			var hi = keys.Max(k => k.Semitone);
			// A semitone that falls between keys but matches none gets no key and an overhang of
			// 0.
			return (null, semitone < lo ? -1 : semitone > hi ? 1 : 0);
		}
	}
}
