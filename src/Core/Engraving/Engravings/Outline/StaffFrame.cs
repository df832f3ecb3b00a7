/*
 * Builds one staff's row of measure frames inside a score outline, then places that staff's spans
 * above and below it. The public constructor walks the configured measure range. It adds each
 * measure and its drawn marks to measure and beat slices that the outline shares across staves,
 * and it records clef, key and time changes against the previous measure. AddSpan only collects
 * spans. FinalizeSizes reads the measure frames' extents, positions those spans, derives lyric
 * hyphen and elision gaps, and computes Height. SplitMeasures moves trailing measures into a new
 * frame for the same staff.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Outline
{
	internal class StaffFrame : IBeatSpan
	{
		private readonly ScoreOutline _outline;
		private ScorePartFrame _scorePartFrame;
		public string Uuid { get; }
		public List<MeasureFrame> MeasureFrames { get; } = new List<MeasureFrame>();
		public List<SpanFrame> SpanFrames { get; } = new List<SpanFrame>();
		public List<SpanFrame> TopSpanFrames { get; } = new List<SpanFrame>();
		public List<SpanFrame> BottomSpanFrames { get; } = new List<SpanFrame>();
		/// <summary>
		/// Both properties need at least one measure frame, because First and Last throw on an
		/// empty list.
		/// </summary>
		public long BeatNumber => MeasureFrames.First().Measure.BeatNumber;
		public long BeatDuration => MeasureFrames.Last().Measure.GetBeatEndNumber() - BeatNumber;
		private EngravingOptions Options => _outline.Options;
		public Staff Staff { get; }
		public float UnderflowY { get; private set; }
		public float OverflowY { get; private set; }
		public float Height { get; private set; }
		public float YPosition { get; set; }

		/// <summary>
		/// Used by SplitMeasures: the given list replaces the initializer's list, and no clef, key
		/// or time changes are computed here.
		/// </summary>
		private StaffFrame(ScoreOutline outline, ScorePartFrame partFrame, Staff staff, List<MeasureFrame> measures)
		{
			Uuid = staff.GetScoreUuid();
			_scorePartFrame = partFrame;
			_outline = outline;
			Staff = staff;
			MeasureFrames = measures;
		}

		/// <summary>
		/// Yields this measure's own marks unless they are redirected to another staff, then marks
		/// from the same-beat measure of every other staff in the part that are redirected to this
		/// staff.
		/// </summary>
		private static IEnumerable<Mark> GetDrawnMarks(ScorePart part, Staff staff, Measure measure)
		{
			foreach (var mark in measure.Marks)
			{
				if (GetRenderStaff(mark) is {} id && id != staff.Id)
					continue;
				yield return mark;
			}
			foreach (var staff1 in part.Staves)
			{
				if (staff1.Id == staff.Id) continue;
				// Tries the measure at the same index first when that index exists and its beat
				// matches, otherwise scans for a measure starting at the same beat; staves without
				// one are skipped.
				var m = measure.Id >= 0 && measure.Id < staff1.Measures.Count && staff1.Measures[(int)measure.Id].BeatNumber == measure.BeatNumber ? staff1.Measures[(int)measure.Id] : staff1.Measures.FirstOrDefault(m => m.BeatNumber == measure.BeatNumber);
				if (m is null) continue;
				foreach (var mark in m.Marks)
				{
					if (GetRenderStaff(mark) is not {} id2 || id2 != staff.Id)
						continue;
					yield return mark;
				}
			}
		}

		/// <summary>
		/// Returns a target only when every played note names the same render staff and none names
		/// the mark's own staff. For example, notes 2,2 on staff 1 give 2, while 2,3 or 2,null give
		/// null, as does a mark without played notes.
		/// </summary>
		internal static long? GetRenderStaff(Mark mark)
		{
			var notes = mark.PlayedNotes;
			if (!notes.Any() || notes.Any(n => n.RenderStaff == null || (long?)n.RenderStaff == mark.MeasureStaffId))
				return null;

			var target = notes.First().RenderStaff!.Value;
			if (!notes.All(n => (long?)n.RenderStaff == target))
				return null;
			return target;
		}


		public StaffFrame(ScoreOutline outline, ScorePartFrame partFrame, Staff staff)
		{
			Uuid = staff.GetScoreUuid();
			_scorePartFrame = partFrame;
			_outline = outline;
			Staff = staff;
			MusicClef? clef = null;
			KeySignature? key = null;
			TimeSignature? time = null;

			var part = partFrame.ScorePart;
			var first = Options.ConstructionFirst;
			var last = Options.ConstructionLast(staff.Measures.Count);

			// Seeding from the preceding measure makes the first constructed measure show only
			// real changes; when first is 0 all three stay null, so the first measure always gets
			// a clef, key and time change.
			if (first > 0)
			{
				var m = staff.Measures[first - 1];
				// Uses the last clef mark in the preceding measure, falling back to the staff's
				// clef at that measure's start.
				clef = m.Marks.LastOrDefault(mark => mark.Clef != null)?.Clef ?? staff.GetClefAtMeasureStart(m, null);
				key = m.KeySignature;
				time = m.TimeSignature;
			}

			for (var measureIndex = first; measureIndex <= last; measureIndex++)
			{
				var measure = staff.Measures[measureIndex];
				var measureSlice = outline.EnsureMeasureSlice(measureIndex);
				measureSlice.Measures.Add(measure);
				var measureFrame = new MeasureFrame(outline, measureSlice, measure, this);
				MeasureFrames.Add(measureFrame);
				measureSlice.MeasureFrames.Add(measureFrame);
				// A null clef compares unequal to any value, so the first measure always records
				// its clef here.
				if (clef?.Value != measureFrame.Clef!.Value)
				{
					clef = measureFrame.Clef;
					measureFrame.ClefChange = measureFrame.Clef;
				}

				if (key is null || !key.Equals(measure.KeySignature))
				{
					key = measure.KeySignature;
					measureFrame.KeyChange = measure.KeySignature;
				}

				if (time is null || !time.Equals(measure.TimeSignature))
				{
					time = measure.TimeSignature;
					measureFrame.TimeChange = measure.TimeSignature;
				}

				// Kept so each mark can take the clef in effect at its own beat, not the clef from
				// the end of the measure.
				var initialClef = clef;
				var orderedClefMarks = measure.Marks.Where(m => m.Clef != null).OrderBy(m => m.BeatNumber).ToList();
				foreach (var mark in GetDrawnMarks(part, staff, measure))
				{
					var tempo = BeatToTime.GetTempoAtBeatNumber(part, mark.BeatNumber);

					// Beat slices are shared by all staves in the measure slice, so the first mark
					// at a beat creates the slice and later marks reuse it; IsFirstInMeasure is
					// evaluated before Add, so only the first created slice gets true.
					var beatSlice = measureSlice.BeatSlices.FirstOrDefault(bf => bf.BeatNumber == mark.BeatNumber);
					if (beatSlice == null)
					{
						measureSlice.BeatSlices.Add(beatSlice = new BeatSlice
						{
							BeatNumber = mark.BeatNumber,
							Tempo = tempo,
							IsFirstInMeasure = !measureSlice.BeatSlices.Any(),
							MeasureSlice = measureSlice,
						});
					}

					// Example: initial clef G, a clef mark F at beat 4; a mark at beat 2 gets G,
					// and marks at beat 4 or later get F. Only this measure's own clef marks are
					// consulted.
					clef = orderedClefMarks.LastOrDefault(c => c.BeatNumber <= mark.BeatNumber)?.Clef ?? initialClef;
					var markFrame = new MarkFrame(outline, measureFrame, mark, tempo, clef);
					beatSlice.MarkFrames.Add(markFrame);
					measureFrame.AddMark(markFrame);
				}

				// Carries the measure's final clef into the next iteration's change check.
				clef = orderedClefMarks.LastOrDefault()?.Clef ?? initialClef;
			}
		}

		/// <summary>
		/// Outer vertical edge of a skirt: its arch extent when set, else its top for spans above
		/// the staff or its bottom edge for spans below.
		/// </summary>
		internal static float dif(SpanFrame s)
		{
			return s.ArchExtent ?? (s.IsOnTop ? s.Rect.Y + s.Rect.Height : s.Rect.Y);
		}
		// do the horizontal extents overlap?
		internal static bool dig(SpanFrame a, SpanFrame b) => a.Rect.X < b.Rect.X + b.Rect.Width && b.Rect.X < a.Rect.X + a.Rect.Width;

		/// <summary>
		/// Measures with Id at or above nextMeasureId move to the new frame and this frame keeps
		/// the rest; returns null when nothing moves. Spans stay in this frame.
		/// </summary>
		public StaffFrame SplitMeasures(ScorePartFrame partFrame, int nextMeasureId)
		{
			var newMeasures = MeasureFrames.Where(mf => mf.Measure.Id >= nextMeasureId).ToList();
			if (!newMeasures.Any()) return null;
			MeasureFrames.RemoveAll(mf => mf.Measure.Id >= nextMeasureId);
			return new StaffFrame(_outline, partFrame, Staff, newMeasures);
		}

		/// <summary>
		/// Spans are only stored here; their position and size are set in FinalizeSizes.
		/// </summary>
		public SpanFrame AddSpan(ScorePartSpan span, SpanBreak realBeatRange)
		{
			var spanFrame = new SpanFrame(_outline, span, realBeatRange)
			{
				DrawnStaffId = Staff.Id,
			};
			SpanFrames.Add(spanFrame);
			return spanFrame;
		}

		public void FinalizeSizes()
		{
			UnderflowY = MeasureFrames.Min(ms => ms.UnderflowY);
			OverflowY = MeasureFrames.Max(ms => ms.OverflowY);

			var withArches = SpanFrames.Where(f => f.Span is PedalSpan).ToList();
			var withoutArches = SpanFrames.ToList();
			withoutArches.RemoveAll(f => f.Span is PedalSpan);
			// Union puts pedal spans first and drops duplicate references; spans enter
			// TopSpanFrames and BottomSpanFrames in this order.
			var sortedSpans = withArches.Union(withoutArches).ToList();
			
			var pad = 10 * Options.Scale;

			// It might be cool to have a more formal model to refer to vertical ("Y") space allocation in the Staff
			// Don't know how much it would help tho. themed spans don't overlap dynamics but both can overlap with
			// measure marks. Lyrics can overlap with each other lol

			foreach (var frame in sortedSpans)
			{
				// no influence on up/down choice and part of up/down calculations -- always based on musical data
				frame.Rect.X = _outline.GetPositionOfBeat(frame.BeatNumber);
				frame.FinalizeSize();

				// Centers the lyric under the note head while NoteX keeps the beat position; for
				// example, a note width of 10 and text width of 30 shift X by -10.
				if (frame.Span is LyricSpan)
				{
					frame.NoteX = frame.Rect.X;
					frame.Rect.X += (Options.GlyphNoteSize.Width - frame.Rect.Width) / 2;
				}
				// Words text is pulled left so it ends at the last measure's right edge, but never
				// left of 0.
				if (frame.Span is WordsSpan && MeasureFrames.Any())
				{
					var lastMeasure = MeasureFrames.Last().MeasureSlice;
					var rightWall = lastMeasure.Position.X + lastMeasure.Size.Width;
					if (frame.Rect.X + frame.Rect.Width > rightWall)
						frame.Rect.X = Math.Max(0, rightWall - frame.Rect.Width);
				}

				frame.WithinMeasureFrames = MeasureFrames.Where(mf => mf.Measure.OverlapsWithBeatRange(frame.GetBeatRange())).ToList();
				// Falls back to the last measure starting at or before the span, or the first
				// measure.
				if (!frame.WithinMeasureFrames.Any())
				{
					var mf = MeasureFrames.LastOrDefault(mf => mf.Measure.BeatNumber <= frame.BeatNumber) ?? MeasureFrames.First();
					frame.WithinMeasureFrames = new List<MeasureFrame>{ mf };
				}
				frame.ComputeClearance(MeasureFrames);

				if (frame.IsIndependent) continue;

				// Accumulate marks that will influence the Y position of this mark.
				// Generally these should be marks that are on the top/bottom.
				// Sometimes it would make sense to consider marks on the other direction differently
				// (eg. crescendo wedge shouldn't allow dynamics to allow extra padding but still
				// same-direction texts or hairpins to allow extra padding).
				// but we save that complexity for later

				var dws = frame.IsBaseline ? null : MarksUnder(frame);
				if (frame.IsOnTop)
				{
					// intentionally inverted from textovertop
					var mustBeBelow = dws is {Count: > 0} ? dws.Max(m => m.TopEdge) - Options.MeasureHeight : frame.WithinMeasureFrames.Max(f => f.OverflowY);
					frame.Baseline = frame.Rect.Y = Options.MeasureHeight + Math.Max(mustBeBelow, 0) + pad;
					TopSpanFrames.Add(frame);
				}
				else
				{
					// Places the span's top pad below the lowest mark edge: a bottom edge of -12,
					// height 8 and pad 10 give Y = -30.
					var mustBeAbove = dws is {Count: > 0} ? dws.Min(m => m.BottomEdge) : frame.WithinMeasureFrames.Min(f => f.UnderflowY);
					frame.Baseline = frame.Rect.Y = mustBeAbove - frame.Rect.Height - pad;
					BottomSpanFrames.Add(frame);
				}
			}

			// Lyrics are grouped by verse number, defaulting to 1, and sorted by beat so each
			// syllable is paired with the next one.
			var hyphenatables = SpanFrames.Where(f => f.Span is LyricSpan).GroupBy(f => f.Span.Number ?? 1);
			foreach (var group in hyphenatables)
			{
				var ordered = group.ToList();
				ordered.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
				for (var i = 0; i < ordered.Count; i++)
				{
					var r = ordered[i].Rect.Width + ordered[i].Rect.X; // maybe this shouldn't read a width already off the screen. IDK, we lose a width check so it may not be necessary, we could just give up over the last beat
					var ls = ordered[i].Span as LyricSpan;
					// For a starting syllable, ElisionDist is the positive distance from the
					// text's right edge to the right edge of the last sounding mark before the
					// next syllable.
					if (ls!.Flags.HasFlag(SpanFlag.Start))
					{
						var nextBeat = i + 1 < ordered.Count ? ordered[i + 1].BeatNumber : long.MaxValue; // excluding markframes a part of the next syllable
						var polo = MeasureFrames.SelectMany(mf => mf.MarkFrames).Where(m => m.Mark.PlayedNotes.Any() && m.Mark.BeatNumber > ls.BeatNumber && m.Mark.BeatNumber < nextBeat).Select(m => (long?)m.Mark.BeatNumber).Max();
						if (polo != null)
						{
							var ml = _outline.GetPositionOfBeat((long)polo) + Options.GlyphNoteSize.Width;
							if (ml > r)
								ordered[i].ElisionDist = (int)(ml - r);
						}
					}
					// The hyphen gap runs from this syllable's right edge to the next syllable's
					// left edge.
					if (i + 1 < ordered.Count && (ls.Flags.HasFlag(SpanFlag.Begin) || ls.Flags.HasFlag(SpanFlag.Middle)))
					{
						ordered[i].HyphenGap = ordered[i + 1].Rect.X - r;
					}
				}
			}

			
			// check for spacing between some top spans that may not have positive flags
			// Note: this does not resolve overlaps after the shift is done, only ensures
			// that the initial gap used to play them side by side.
			foreach (var met in TopSpanFrames.Where(f => f.MetronomeBpm.HasValue))
			{
				// Places a metronome mark right of a words span on the same beat, half a staff
				// line away.
				var with = TopSpanFrames.FirstOrDefault(f => f != met && f.Span is WordsSpan && !f.MetronomeBpm.HasValue && f.BeatNumber == met.BeatNumber);
				if (with != null)
					met.Rect.X = with.Rect.Right + Options.StaffLineHeight * 0.5f;
			}

			// Arches and independent tuplets act as skirts that other spans must clear.
			List<SpanFrame> skirts = SpanFrames.Where(f => f.ArchExtent != null || f.Span is TupletSpan && f.IsIndependent).ToList();
			
			// resolve top spans
			foreach (var frame in TopSpanFrames)
			{
				// Raises a top span above the outer edge plus pad of any overlapping top skirt;
				// with no skirt the MinValue default changes nothing.
				var by = skirts.Where(s => s.IsOnTop && dig(s, frame)).Select(s => dif(s) + pad).DefaultIfEmpty(float.MinValue).Max();
				if (by > frame.Rect.Y)
					frame.Baseline = frame.Rect.Y = by;
			}
			// resolve bottom spans
			foreach (var frame in BottomSpanFrames)
			{
				// The mirror of the top case: the span's top is kept pad below the lowest
				// overlapping bottom skirt edge.
				var by = skirts.Where(s => !s.IsOnTop && dig(s, frame)).Select(s => dif(s) - pad).DefaultIfEmpty(float.MaxValue).Min();
				if (frame.Rect.Y + frame.Rect.Height > by)
					frame.Baseline = frame.Rect.Y = by - frame.Rect.Height;
			}

			TopSpanFrames.ResolveOverlaps(pad);
			BottomSpanFrames.ResolveOverlaps(pad, true);

			// Staff extents grow to include placed spans, arch extents and independent tuplets.
			if (TopSpanFrames.Any()) OverflowY = Math.Max(OverflowY, TopSpanFrames.Max(tf => tf.Rect.Top - Options.MeasureHeight));
			if (BottomSpanFrames.Any()) UnderflowY = Math.Min(UnderflowY, BottomSpanFrames.Min(bf => bf.Rect.Y));
			foreach (var frame in SpanFrames.Where(f => f.ArchExtent != null))
			{
				if (frame.IsOnTop) OverflowY = Math.Max(OverflowY, frame.ArchExtent!.Value - Options.MeasureHeight);
				else UnderflowY = Math.Min(UnderflowY, frame.ArchExtent!.Value);
			}

			foreach (var frame in SpanFrames.Where(f => f.Span is TupletSpan && f.IsIndependent))
			{
				if (frame.IsOnTop) OverflowY = Math.Max(OverflowY, frame.Rect.Y + frame.Rect.Height - Options.MeasureHeight);
				else UnderflowY = Math.Min(UnderflowY, frame.Rect.Y);
			}
			// For example, MeasureHeight 40, UnderflowY -30 and OverflowY 25 give a Height of 95.
			Height = Options.MeasureHeight - (UnderflowY < 0 ? UnderflowY : 0) + OverflowY;
		}

		/// <summary>
		/// Collects marks from the span's measure frames whose drawn extent, including left
		/// annotations and right bearing, overlaps the span widened by half a staff line on each
		/// side.
		/// </summary>
		private List<MarkFrame> MarksUnder(SpanFrame frame)
		{
			var halfStaffLine = Options.StaffLineHeight * 0.5f;
			var left = frame.Rect.X - halfStaffLine;
			var right = frame.Rect.X + frame.Rect.Width + halfStaffLine;
			return frame.WithinMeasureFrames.SelectMany(mf => mf.MarkFrames).Where(m =>
			{
				var gx = _outline.GetPositionOfMark(m.Mark) + m.VoiceLeftOffset;
				return (gx - m.LeftAnnotations < right) && (gx + m.Width + m.RightBearing > left);
			}).ToList();
		}
	}
}
