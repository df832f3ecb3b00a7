/*
 * Lays out one column of simultaneous measures and the notes inside it. ComputeWidths places each
 * beat slice at the rightmost X of its mark frames. It pushes later marks in each voice right so
 * that consecutive beats stay at least one notehead apart, and it sets InnerWidth and the padding.
 * The line-start and courtesy methods only widen Padding, then recompute Size.Width as left
 * padding plus InnerWidth plus right padding. WidthAtLineStart measures that widening and then
 * restores the earlier state. FinalizeSizes turns the beat positions into MeasureLines spanning
 * the whole width. NoteFrame derives a note's staff step, glyph and vertical offset, including
 * ottava shifts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;


namespace Veldetro.Core.Engraving.Engravings.Outline
{
	/// <summary>
	/// Represents a single slice of music content.  One or more portions of a
	/// song that share the same measure start and end time.
	/// </summary>
	internal class MeasureSlice : EngravingRect, IBeatSpan
	{
		#region Properties

		/// <inheritdoc cref="IBeatNumber.BeatNumber" />
		public long BeatNumber => Measures.Min(m => m.BeatNumber);

		/// <inheritdoc cref="IBeatDuration.BeatDuration" />
		public long BeatDuration => Measures.Max(m => m.GetBeatEndNumber()) - BeatNumber;

		public float TimeScale { get; set; }

		/// <summary>
		/// Returns the index in the measure list.
		/// </summary>
		public int MeasureIndex { get; set; }

		/// <summary>
		/// The measures combined here; BeatNumber is their earliest start and BeatDuration runs to
		/// their latest end, so both throw on an empty list because Enumerable.Min and Max reject
		/// empty sequences.
		/// </summary>
		public List<Measure> Measures { get; } = new();

		public List<MeasureFrame> MeasureFrames { get; } = new();

		/// <summary>
		/// Ordered beat columns; ComputeWidths gives each a LocalX measured from the end of the
		/// left padding, not from the slice edge.
		/// </summary>
		public List<BeatSlice> BeatSlices { get; set; } = new();

		public List<MeasureLines> MeasureLines { get; } = new();

		public EngravingOptions Options { get; set; }

		/// <summary>
		/// Returns the X offset from the left of this measure slice to the
		/// left edge of the first beat, which is the left edge of the first
		/// measure's time signature offset by the clef.
		/// </summary>
		public float FirstBeatX => this.Position.X + this.Padding.Left;

		/// <summary>
		/// Returns the X offset from the left of this measure slice to the
		/// right edge of the last beat, which is the right edge of the last
		/// measure's last note.
		/// Whether time is included in this varies depending on which measure
		/// is last in this measure slice.
		/// </summary>
		public float LastBeatX => this.FirstBeatX + this.InnerWidth + this.Padding.Right;

		/// <summary>
		/// Returns whether a line break appears before this measure slice.
		/// </summary>
		public bool HasLineBreak => HonorsSourceBreaks && Measures.Any(m => m.Flags.HasFlag(MeasureFlag.NewLine))
			? true
			: HasPageBreak;

		/// <summary>
		/// Returns whether a page break appears before this measure.
		/// </summary>
		public bool HasPageBreak => HonorsSourceBreaks && Measures.Any(m => m.Flags.HasFlag(MeasureFlag.NewPage));

		/// <summary>
		/// Returns whether the name was directed by the source to respect the
		/// "new line" and "new page" bits.
		/// </summary>
		private bool HonorsSourceBreaks => this.Options.Flags.HasFlag(EngravingFlags.SourceLineBreaks);

		/// <summary>
		/// Beat content width without padding, set by ComputeWidths to the last slice's LocalX plus
		/// its Width and multiplied by ScaleBeatSlices.
		/// </summary>
		public float InnerWidth { get; private set; }

		/// <summary>
		/// Returns whether this measure slice lands at the beginning of a line.
		/// </summary>
		public bool IsNewLine { get; private set; }

		/// <summary>
		/// Returns whether this measure slice is the last on a line.
		/// </summary>
		public bool IsEndOfLine { get; private set; }

		#endregion

		public MeasureSlice() : base(0f, 0f, 0f, 0f)
		{
		}

		#region Finalization

		/// <summary>
		/// Finalizes the layout of this line prior to being added to the page.
		/// </summary>
		public void FinalizeSizes()
		{
			foreach (MeasureFrame measureFrame in MeasureFrames)
				measureFrame.FinalizeSizes();

			if (this.BeatSlices.Any())
			{
				this.BeatSlices.Last().IsLastInMeasure = true;
				// Leading zero-duration entry covering the left padding up to the first beat, tied
				// to the slice's start beat; with Padding.Left 20 and first LocalX 0 it spans 0 to
				// 20.
				this.MeasureLines.Add(new MeasureLines(0, Padding.Left + this.BeatSlices.First().LocalX, BeatNumber, 0));
				foreach (BeatSlice beatSlice in BeatSlices)
					this.MeasureLines.Add(new MeasureLines(Padding.Left + beatSlice.LocalX, beatSlice.Width, beatSlice.BeatNumber, beatSlice.BeatDuration));

				var endOfContent = MeasureLines.Last().LocalX + MeasureLines.Last().Width;

				// Trailing entry from the end of the last beat to the right edge, pinned to the
				// final beat inside the slice with duration 1; a slice covering beats 0 to 960
				// maps this area to beat 959.
				this.MeasureLines.Add(new MeasureLines( endOfContent, Size.Width - endOfContent, this.GetBeatEndNumber() - 1, 1));
			}
			else
				this.MeasureLines.Add(new MeasureLines(0f, Size.Width, BeatNumber, BeatDuration));
		}

		public void SetEndOfLine()
		{
			this.IsEndOfLine = true;
		}

		/// <summary>
		/// Returns the width of courtesy clefs.
		/// </summary>
		internal float CourtesyClefWidth => this.MeasureFrames.Select(mf => mf.CourtesyClefWidth).DefaultIfEmpty(0).Max();

		/// <summary>
		/// DefaultIfEmpty() supplies 0f, so a slice with no frames reports zero instead of Max
		/// throwing.
		/// </summary>
		internal float CourtesySignaturesWidth => this.MeasureFrames.Select(mf => mf.CourtesySignaturesWidth).DefaultIfEmpty()
			.Max();

		internal void ShowCourtesy(MeasureSlice next)
		{
			// Frames are paired by index with the next slice; any frames past the shorter list get
			// no courtesy marks.
			for (int i = 0; i < this.MeasureFrames.Count && i < next.MeasureFrames.Count; i++)
			{
				MeasureFrame measureFrame = this.MeasureFrames[i];
				MeasureFrame nextMeasureFrame = next.MeasureFrames[i];
				// The clef in effect at the end of the measure is the clef of the mark with the
				// latest beat, falling back to the frame's opening clef when there are no marks or
				// that mark carries no clef.
				MusicClef? lastMarkClefChange = measureFrame.MarkFrames.OrderBy(m => m.Mark.BeatNumber)
					.LastOrDefault()?.Clef;
				MusicClef lastClef = lastMarkClefChange ?? measureFrame.Clef;
				// A courtesy clef is one that is declared to ensure
				// the sign is still being displayed.  So if the next measure's
				// initial clef still has the same sign, the addition of a
				// courtesy change is redundant and not necessary.
				if(nextMeasureFrame.Clef.Value != lastClef.Value)
					measureFrame.CourtesyClef = nextMeasureFrame.Clef;
				if(!nextMeasureFrame.Measure.KeySignature.Equals(measureFrame.Measure.KeySignature))
					measureFrame.CourtesyKey = nextMeasureFrame.Measure.KeySignature;
				// A courtesy time signature appears only when the next frame declares a time
				// change that differs from this measure's signature.
				if(nextMeasureFrame.TimeChange != null
					&& !nextMeasureFrame.TimeChange.Equals(measureFrame.Measure.TimeSignature))
					measureFrame.CourtesyTime = nextMeasureFrame.TimeChange;
			}

			// Override the right padding so the courtesy clefs can be displayed.
			this.Padding.Right += this.CourtesyClefWidth + this.CourtesySignaturesWidth;
			// Width is rebuilt from the widened right padding; InnerWidth is unchanged.
			this.Size.Width = this.Padding.Left + this.InnerWidth + this.Padding.Right;
		}

		/// <summary>
		/// Forces the current clef and key, and the time signature when requested, to display, then
		/// grows each side of Padding to the largest value any frame needs; padding never shrinks
		/// here.
		/// </summary>
		public void ShowKeyTimeClef(bool time = true)
		{
			float offsetX = BeatSlices.FirstOrDefault()?.LeftBearing ?? 0;
			float noteWidth = 0;
			foreach (MeasureFrame measureFrame in this.MeasureFrames)
			{
				// ??= keeps any change already set on the frame and fills only the missing ones.
				measureFrame.ClefChange ??= measureFrame.Clef;
				if (time)
					measureFrame.TimeChange ??= measureFrame.Measure.TimeSignature;
				measureFrame.KeyChange ??= measureFrame.Measure.KeySignature;
				var (paddingLeft, paddingRight) = measureFrame.ComputePadding(offsetX, noteWidth);
				this.Padding.Left = Math.Max(this.Padding.Left, paddingLeft);
				this.Padding.Right = Math.Max(this.Padding.Right, paddingRight);
			}

			this.Size.Width = this.Padding.Left + this.InnerWidth + this.Padding.Right;
		}

		internal float WidthAtLineStart()
		{
			// Saves the frames' clef, key and time changes and the slice padding and width, so the
			// line-start width can be measured without keeping its effects.
			var hiddenClefKeyTimeChange = MeasureFrames.Select(mf =>
				(mf.ClefChange, mf.KeyChange, mf.TimeChange)).ToList();
			var originalPaddingLeft = Padding.Left;
			var originalPaddingRight = Padding.Right;
			var originalWidth = Size.Width;
			this.ShowKeyTimeClef(false);
			var newWidth = Size.Width;
			var offsetX = BeatSlices.FirstOrDefault()?.LeftBearing ?? 0;
			for (int i = 0; i < MeasureFrames.Count; i++)
			{
				MeasureFrames[i].ClefChange = hiddenClefKeyTimeChange[i].ClefChange;
				MeasureFrames[i].KeyChange = hiddenClefKeyTimeChange[i].KeyChange;
				MeasureFrames[i].TimeChange = hiddenClefKeyTimeChange[i].TimeChange;
				// The recomputed frame padding is discarded; the slice's padding and width are
				// restored from the saved values below.
				MeasureFrames[i].ComputePadding(offsetX, 0);
			}

			Padding.Left = originalPaddingLeft;
			Padding.Right = originalPaddingRight;
			Size.Width = originalWidth;
			return newWidth;
		}

		public void SetBeginningOfLine()
		{
			IsNewLine = true;
			// Clef and key are forced at a line start but the time signature is not, because time
			// is false.
			ShowKeyTimeClef(false);
		}

		/// <summary>
		/// Repacks the slices from zero, so any gaps left by ComputeWidths are dropped; with scale
		/// 1.5 and widths 10 and 20, LocalX becomes 0 and 15 and the widths become 15 and 30.
		/// Padding is not scaled.
		/// </summary>
		internal void ScaleBeatSlices(float scale)
		{
			float xPosition = 0f;
			foreach (var beatSlice in this.BeatSlices)
			{
				beatSlice.LocalX = xPosition;
				beatSlice.Width *= scale;
				xPosition += beatSlice.Width;
			}

			this.InnerWidth *= scale;
			this.Size.Width = this.Padding.Left + this.InnerWidth + this.Padding.Right;
		}

		internal void ComputeWidths()
		{
			foreach (var measureFrame in MeasureFrames)
				measureFrame.CalculateFramePositions();

			// The minimum distance between consecutive beat starts is one notehead width.
			float measureContentBuffer = Options.GlyphNoteSize.Width;
			float? x = null;
			for (int i = 0; i < this.BeatSlices.Count; ++i)
			{
				BeatSlice beatSlice = this.BeatSlices[i];
				// Every beat slice needs at least one mark frame; the Max below would otherwise
				// have nothing to read.
				if (!beatSlice.MarkFrames.Any())
					throw new SystemException("No mark frames in beat slice");
				float maxRightX = beatSlice.MarkFrames.Max(mf => mf.XPosition);
				if (i > 0)
				{
					// An accidental must clear the flags of other voices in the same frame on the
					// previous beat: their X plus FlagReach, plus the accidental's LeftNote and
					// AccidentalPadding. float.MinValue leaves maxRightX unchanged when no such
					// flags exist.
					foreach (var acc in beatSlice.MarkFrames.Where(m => m.HasAccidental))
						maxRightX = Math.Max(maxRightX,
							this.BeatSlices[i - 1].MarkFrames
							.Where(m => m.FlagReach > 0 && m.Mark.Voice != acc.Mark.Voice && m.MeasureFrame == acc.MeasureFrame)
							.Select(m => m.XPosition + m.FlagReach).DefaultIfEmpty(float.MinValue).Max()
							+ acc.LeftNote + this.Options.AccidentalPadding);

					var diff = maxRightX - this.BeatSlices[i - 1].LocalX;
					// With the previous LocalX at 40, maxRightX at 45 and a buffer of 12, diff is
					// 5 and missingSpace is 7, so this beat moves to 52 and the previous width
					// becomes 12.
					var missingSpace = measureContentBuffer - diff;

					if (missingSpace > float.Epsilon)
						maxRightX += missingSpace;

					this.BeatSlices[i - 1].Width = Math.Max(diff, measureContentBuffer);
				}

				long beat = this.BeatSlices[i].BeatNumber;
				foreach (var measureFrame in MeasureFrames)
					foreach (var markFramesByVoice in measureFrame.MarkFrames.GroupBy(m => m.Mark.Voice))
					{
						// In each voice, the mark at this beat is shifted right to the column X
						// together with every later mark in that voice, which keeps the voice's
						// internal spacing; a mark at 30 with maxRightX 52 moves all of them by
						// 22.
						var priorVoiceMarkFrame = markFramesByVoice.FirstOrDefault(m => m.Mark.BeatNumber == beat);
						if (priorVoiceMarkFrame == null || priorVoiceMarkFrame.XPosition >= maxRightX)
							continue;
						var shiftX = maxRightX - priorVoiceMarkFrame.XPosition;
						foreach (MarkFrame mf in markFramesByVoice.Where(m => m.Mark.BeatNumber >= beat))
							mf.XPosition += shiftX;
					}

				beatSlice.LocalX = maxRightX;
			}

			if (BeatSlices.Any())
			{
				// The last slice has no successor to measure against, so its width comes from its
				// own marks' widths plus their right bearings.
				BeatSlices.Last().Width = BeatSlices.Last().MarkFrames.Max(mf => mf.Width + mf.RightBearing);
				this.InnerWidth = BeatSlices.Last().LocalX + BeatSlices.Last().Width;
			}
			else
				this.InnerWidth = 0;

			float offsetX = this.BeatSlices.FirstOrDefault()?.LeftBearing ?? 0;
			float noteWidth = 0;
			foreach (MeasureFrame measureFrame in this.MeasureFrames)
			{
				var (paddingLeft, paddingRight) = measureFrame.ComputePadding(offsetX, noteWidth);
				this.Padding.Left = Math.Max(this.Padding.Left, paddingLeft);
				this.Padding.Right = Math.Max(this.Padding.Right, paddingRight);
			}

			this.Size.Width = this.Padding.Left + this.InnerWidth + this.Padding.Right;
		}

		#endregion

		#region Debug

		public override string ToString()
		{
			return
				$"<MeasureSlice {this.GetBeatRange()} w={this.InnerWidth}>";
		}

		#endregion
	}

	/// <summary>
	/// Placement of one note's glyph relative to its mark frame and the staff.
	/// </summary>
	internal class NoteFrame
	{
		private readonly ScoreOutline _outline;

		internal const float GraceScale = .65f;

		public string Uuid { get; }

		public MarkFrame MarkFrame { get; }

		/// <summary>
		/// X adds the mark's offset within the slice to the slice's own X; Y is the glyph's top.
		/// </summary>
		public ZPoint PositionInStaff => new ZPoint(MarkFrame.XPosition + MarkFrame.MeasureFrame.MeasureSlice.Position.X, GlyphRect.Position.Y);
		public Note Note { get; }
		public int Steps { get; }
		public float NoteBottom { get;  }
		public float NoteTop { get; }
		public bool OffsetLeft { get; set; }
		public bool OffsetRight { get; set; }
		public bool OverlappingAccidental { get; set; }
		public AccidentalSymbol RenderAccidental { get; set; }
		public bool IsRest { get;  }
		public int NumFlags { get;  }
		public bool HasStem { get;  }
		public GlyphName GlyphName { get; set; }

		public ZRect GlyphRect { get; } = new ZRect(0, 0, 0, 0);

		private EngravingOptions Options => this._outline.Options;
		public int DotCount { get; set; } = 0;
		public int SmallChordNum { get; }
		public List<int> StaffLineSteps { get; } = new List<int>();
		public bool IsBeamedGrace { get; private set; } = false;

		internal void UseBeamedGraceHead()
		{
			this.IsBeamedGrace = true;
			this.GlyphName = GlyphName.NoteQuarter;
			var size = GlyphNames.GetZSize(GlyphName.NoteQuarter, this.Options.Scale);
			GlyphRect.Size = new ZSize(size.Width * GraceScale, size.Height * GraceScale);
			// Centres the smaller head where a full head would sit by adding half the height
			// difference; a 10-unit head scaled to 6.5 is lowered by 1.75.
			GlyphRect.Position.Y = this._outline.GetStepY(this.Steps) + Options.StaffLineThickness / 2 + (size.Height - GlyphRect.Size.Height) / 2;
		}

		/// <summary>
		/// Small chord notes move left by 1.5 glyph widths per index; otherwise the left offset
		/// takes priority over the right, each one notehead wide.
		/// </summary>
		public void ComputePosition()
		{
			var s = 0f;
			if (SmallChordNum > 0)
				s -= GlyphRect.Width * 1.5f * SmallChordNum;
			else if (OffsetLeft)
				s -= Options.GlyphNoteSize.Width;
			else if (OffsetRight)
				s += Options.GlyphNoteSize.Width;
			GlyphRect.Position.X = s;
		}

		/// <summary>
		/// Collects even steps beyond the range -2 to 10; Steps -5 yields -4 and -2, and Steps 12
		/// yields 12 and 10. Only one of the loops can add entries.
		/// </summary>
		private void ApplyClefSteps()
		{
			int step = Steps;
			for (; step <= -2; step += 2)
				StaffLineSteps.Add(step + (Math.Abs(step) % 2 == 1 ? 1 : 0));
			for (; step >= 10; step -= 2)
				StaffLineSteps.Add(step - step % 2);
		}

		internal static int GetOttavaSteps(ScoreOutline outline, Mark mark, long beat)
		{
			return GetOttavaSteps(outline, mark.MeasureStaffScorePart, mark.MeasureStaffId, beat);
		}

		/// <summary>
		/// Adds 7 steps per octave for each span covering the beat on this staff; an empty StaffIds
		/// list applies to every staff, an OctaveCount of 0 counts as 1, and a Down span with count
		/// 2 gives -14.
		/// </summary>
		internal static int GetOttavaSteps(ScoreOutline outline, ScorePart part, long staffId, long beat)
		{
			var steps = 0;
			IEnumerable<OctaveSpan> spans = outline.GetOctaveSpans(part);
			foreach (var span in spans)
				if (span.ContainsBeatNumber(beat)
					&& (!span.StaffIds.Any() || span.StaffIds.Contains((ushort)staffId)))
				{
					var ottavaRegion = Math.Max(1, Math.Abs(span.OctaveCount));
					steps += (span.Flags.HasFlag(SpanFlag.Down) ? -7 : 7) * ottavaRegion;
				}
			return steps;
		}

		public NoteFrame(ScoreOutline outline, MarkFrame markFrame, Note note, int smallChordNum = 0)
		{
			Uuid = note.GetScoreUuid();
			this._outline = outline;
			this.MarkFrame = markFrame;
			this.Note = note;
			// The staff step is the clef's position for the pitch plus any ottava shift at the
			// note's beat.
			this.Steps = markFrame.Clef.Sign.GetStepsAboveBottomLine(note.NoteLetter, note.NoteOctave)
				+ GetOttavaSteps(outline, markFrame.Mark, note.BeatNumber);

			this.IsRest = note.Flags.HasFlag(NoteFlag.Rest);
			this.RenderAccidental = note.Accidental;
			this.NoteBottom = outline.GetStepY(this.Steps);
			this.NoteTop = this.NoteBottom + outline.Options.GlyphNoteSize.Height;
			SmallChordNum = smallChordNum;
			DotCount = note.DotCount;
			
			// Grace notes get only a grace glyph, with no staff-line steps, stem or flags; if both
			// grace flags are set, Acciacatura wins because it is assigned last.
			if (note.Flags.IsGraceNote())
			{
				if (note.Flags.HasFlag(NoteFlag.Appoggiatura))
					this.GlyphName = GlyphName.Appoggiatura;
				if (note.Flags.HasFlag(NoteFlag.Acciacatura))
					this.GlyphName = GlyphName.Acciacatura;
			}
			else
			{
				ApplyClefSteps();
				IsRest = note.Flags.HasFlag(NoteFlag.Rest);
				GlyphName = note.BeatFragment.ToGlyphName(IsRest);
				HasStem = note.BeatFragment.HasStem();
				NumFlags = note.BeatFragment.FlagCount();
			}
			this.GlyphRect.Size = GlyphNames.GetZSize(GlyphName, outline.Options.Scale);
			// The base Y is the step's Y plus half a staff line; rests are centred against the
			// notehead height, and small chord notes drop by 10 scaled units.
			float y = outline.GetStepY(this.Steps) + this.Options.StaffLineThickness / 2;
			if (IsRest)
				y -= ((this.GlyphRect.Height - this.Options.GlyphNoteSize.Height) / 2);
			if (SmallChordNum > 0)
				y += 10f * this.Options.Scale;
			this.GlyphRect.Position = new ZPoint(0, y);
		}
	}
}
