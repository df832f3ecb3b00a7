/*
 * Lays out one span of a score part, such as a pedal, octave, dynamic, tuplet, text, lyric, slur
 * or tie, jump or measure span, within the piece of it that a SpanBreak gives for one system. The
 * constructor sizes the rectangle by span type and picks an initial side. FinalizeSize then finds
 * the start and stop notes, settles a default slur or tie side and computes the endpoints and
 * width. ComputeClearance reads those endpoints, so it must run after FinalizeSize; it either
 * places a tuplet vertically or raises a slur's arch over the notation in between.
 * RetargetAcrossStaves recomputes ArchExtent only if ComputeClearance already set it. GetNotePoint
 * and GetTiePoint leave their x offset in _stemShift for the caller to read straight away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using IZ.Core.Contexts;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Outline;

internal class SpanFrame : IBeatSpan, IFrameRect {
	/// <summary>
	/// Multiplier on the font size between stacked lyric verses; verse 3 at font size 10 gets a
	/// BaselineStep of 2 * 10 * 1.3 = 26.
	/// </summary>
	internal const float LyricLineSpacing = 1.3f;
	
	private readonly ScoreOutline _outline;
	/// <summary>
	/// Set by the constructor when a slur or tie carries no direction flag; FinalizeSize then
	/// replaces IsOnTop with the computed default side.
	/// </summary>
	private bool _slurDirectionUnset;
	private bool _tieDirectionUnset;
	private readonly SpanBreak _spanBreak;
	/// <summary>
	/// X offset left by the most recent GetNotePoint or GetTiePoint call. FinalizeSize must read it
	/// right after computing the start point, because computing the stop point overwrites it.
	/// </summary>
	private float _stemShift;
	/// <summary>
	/// Measures from the last PlaceTuplet call, kept so PlaceTupletAgain can repeat the placement;
	/// null until a tuplet has been placed.
	/// </summary>
	private List<MeasureFrame>? _tupletMeasures;
	/// <summary>
	/// Keeps repeated tuplet placements from adding the extra notehead width more than once.
	/// </summary>
	private bool _tupletWidened;

	public ZRect Rect { get; set; } = new(0, 0, 0, 0);

	public EngravingFontFace FontFace { get; set; }

	public float Baseline { get; set; }

	public float BaselineStep { get; }

	public bool IsOnTop { get; private set; } = true;

	public ScorePartSpan Span { get; }
	public long BeatNumber { get; }
	public long BeatDuration { get; }
	public int? MetronomeBpm { get; }
	public float MetronomeScale { get; } = 1f;
	public float TextDescent { get; }

	public bool IsContinuation => _spanBreak.IsBrokenStart;

	public bool ContinuesOnNextSystem => _spanBreak.IsBrokenEnd;

	/// <summary>
	/// Arch height that ComputeClearance found a slur needs to clear the notes it spans, capped at
	/// 2.2 staff lines.
	/// </summary>
	public float MinArch { get; private set; }

	/// <summary>
	/// Outermost y the slur's arch reaches; stays null unless ComputeClearance ran for a slur
	/// longer than one notehead.
	/// </summary>
	public float? ArchExtent { get; private set; }

	/// <summary>
	/// When set, GetNotePoint gives endpoints on any other staff the fallback y, unless it is asked
	/// for any staff.
	/// </summary>
	public long? DrawnStaffId { get; set; }

	public int ElisionDist { get; set; }

	public float NoteX { get; set; }

	public float HyphenGap { get; set; }

	public List<MeasureFrame> WithinMeasureFrames { get; set; } = [];

	internal EngravingOptions Options => _outline.Options;

	public bool IsBaseline { get; }

	public bool IsIndependent { get; private set; }

	public float FontSize { get; }

	public NoteFrame? StartNote { get; private set; }

	public NoteFrame? StopNote { get; private set; }

	public ZPoint StartPoint { get; private set; } = new(0, 0);

	public ZPoint StopPoint { get; private set; } = new(0, 0);

	/// <summary>
	/// An explicit Above flag wins over Below; with neither flag, the caller's default decides.
	/// </summary>
	private bool GetOnTop(bool def) {
		if (Span.Flags.HasFlag(SpanFlag.Above)) {
			return true;
		}

		if (Span.Flags.HasFlag(SpanFlag.Below)) {
			return false;
		}

		return def;
	}

	private bool IsSlur => Span is SlipSpan { Slip: SlipType.Slur };

	private bool IsTie => Span is SlipSpan { Slip: SlipType.Tie };

	/// <summary>
	/// If another non-rest note of the chord lies further toward the tie's side, the tie sits
	/// beside the notehead at its mid height, nudged 0.2 staff lines toward that side, and a start
	/// point also clears the dots and a stem gap. Otherwise it sits 0.15 staff lines beyond the
	/// notehead edge, inset 0.2 notehead widths. The x offset is also stored in _stemShift.
	/// </summary>
	private ZPoint GetTiePoint(float x, NoteFrame note, bool isStart) {
		var mark = note.MarkFrame;
		var notesize = Options.GlyphNoteSize.Width;
		var sl = Options.StaffLineHeight;

		float xOffset;
		float y;
		if (mark.NoteFrames.Any(n => !n.IsRest && (IsOnTop ? n.Steps > note.Steps : n.Steps < note.Steps))) {
			y = (note.NoteTop + note.NoteBottom) / 2 + (IsOnTop ? 0.2f : -0.2f) * sl;
			// Each dot counts as its glyph width plus 10 units of scale spacing.
			float dots = mark.DotCount * (GlyphNames.GetZSize(GlyphName.NoteDot, Options.Scale).Width + 10 * Options.Scale);
			float stemGap = 0.2f * sl;
			xOffset = isStart ? notesize / 2 + dots + stemGap : -(notesize / 2 + stemGap);
		}
		else {
			float ygap = 0.15f * sl;
			y = IsOnTop ? note.NoteTop + ygap : note.NoteBottom - ygap;
			xOffset = (isStart ? 1 : -1) * 0.2f * notesize;
		}

		_stemShift = xOffset;
		return new(x + xOffset, y);
	}

	/// <summary>
	/// Returns true when the tie goes above. A note whose mark shares a measure with another
	/// sounding voice stemmed the other way is tied on its stem side. Otherwise the note's rank
	/// within its chord, or its stem or staff position, decides.
	/// </summary>
	private bool DefaultTieOnTop() {
		var anchor = StartNote ?? StopNote;
		if (anchor == null) {
			return false;
		}

		var mark = anchor.MarkFrame;

		var hasStemConflict = mark.PriorVoices.Concat(mark.FollowingVoices)
			.Any(v => v.NoteFrames.Any(n => !n.IsRest) && v.HasStem && mark.HasStem &&
				!v.IsStemDown == mark.IsStemDown);
		if (hasStemConflict) {
			return mark.HasStem ? !mark.IsStemDown : mark.PriorVoices.Count == 0;
		}

		// Within the chord sorted by step, the lower half is tied below and the upper half above.
		// With 3 notes, index 0 goes below, 2 goes above and the middle 1 follows the stem; with 4
		// notes, 0 and 1 go below and 2 and 3 go above.
		var allNotes = mark.NoteFrames.Where(n => !n.IsRest).OrderBy(n => n.Steps).ToList();
		int nc = allNotes.IndexOf(anchor);
		if (allNotes.Count <= 1 || nc < 0) {
			// no group to mirror: the stem decides it when one is drawn
			if (mark.HasStem) {
				// A lone note is tied opposite its stem, so a stem-down note is tied above.
				return mark.IsStemDown;
			}

			// otherwise on top for a note in the upper half of the staves, underneath otherwise
			float mid = Options.MeasureHeightAboveBelow + Options.StavesHeight / 2;
			return (anchor.NoteTop + anchor.NoteBottom) / 2 >= mid;
		}

		if (allNotes.Count % 2 == 1 && nc == (allNotes.Count / 2)) {
			return mark.HasStem && mark.IsStemDown;
		}

		return nc >= allNotes.Count / 2;
	}

	/// <summary>
	/// X comes from the beat's position in the note's own measure plus the glyph offset and the
	/// voice offset; without a note, the outline's beat position and yDef are used. Ties are handed
	/// to GetTiePoint, and spans other than slurs attach at the notehead edge on their side. Slurs
	/// get the stem and clearance handling below. _stemShift is reset first so that callers never
	/// read an offset from an earlier point.
	/// </summary>
	private ZPoint GetNotePoint(long beat, NoteFrame? note, float yDef, bool isStart, bool anyStaff = false) {
		_stemShift = 0;
		var x = (note != null
				? _outline.GetPositionOfBeatIn(note.MarkFrame.Mark.MeasureId, beat)
				: _outline.GetPositionOfBeat(beat, false)) + (note?.GlyphRect.X ?? 0) +
			(note?.MarkFrame.VoiceLeftOffset ?? 0);
		if (note == null) {
			return new(x, yDef);
		}

		if (!anyStaff && DrawnStaffId != null && note.MarkFrame.MeasureFrame.StaffFrame.Staff.Id != DrawnStaffId) {
			return new(x, yDef);
		}

		if (IsTie) {
			return GetTiePoint(x, note, isStart);
		}

		if (!IsSlur) {
			return new(x, IsOnTop ? note.NoteTop : note.NoteBottom);
		}

		// Find the mark and the appropriate notes
		var mark = note.MarkFrame;
		var halfLine = Options.StaffLineHeight * 0.25f;

		// use the stem instead of the real notes
		var hasStem = (StartNote == null || !NoteFlags.IsGraceNote(StartNote.Note.Flags)) && mark.HasStem && (IsOnTop != mark.IsStemDown);

		// Only notes of the same kind, grace or not, as this note bound the slur, so grace heads
		// do not push a main-note slur and the reverse.
		var notes = mark.NoteFrames.Where(n => !n.IsRest && NoteFlags.IsGraceNote(n.Note.Flags) == NoteFlags.IsGraceNote(note.Note.Flags)).ToList();
		var highestNoteTop = notes.Any() ? notes.Max(n => n.NoteTop) : note.NoteTop;
		var lowestNoteBottom = notes.Any() ? notes.Min(n => n.NoteBottom) : note.NoteBottom;
		// The anchor is the stem end or the outermost notehead on the slur's side, moved a quarter
		// staff line beyond it.
		var y = IsOnTop
			? (hasStem ? mark.NoteTop : highestNoteTop) + halfLine
			: (hasStem ? mark.NoteBottom : lowestNoteBottom) - halfLine;

		var sideExtent = mark.SideExtent(IsOnTop);
		// Grace-note slurs skip the side-extent check and stay at their notehead or stem height.
		if (!NoteFlags.IsGraceNote(note.Note.Flags)) {
			if (sideExtent != (IsOnTop ? mark.NoteTop : mark.NoteBottom)) {
				// keep half a staff line clear of what sticks out on this side
				var shift = Options.StaffLineHeight * 0.5f;
				y = IsOnTop ? Math.Max(y, sideExtent + shift) : Math.Min(y, sideExtent - shift);
			}
		}

		if (hasStem) {
			// Moves x onto the stem line: half of the notehead width less the stem thickness, to
			// the left for a stem down and to the right for a stem up. A width of 12 and a
			// thickness of 1 give ±5.5.
			var xoff = ((mark.IsStemDown ? -1 : 1) * (Options.GlyphNoteSize.Width - Options.StemLineThickness) / 2);
			x += xoff;
			_stemShift = xoff;
		}

		// top slurs on small chord notes start at the notehead center, above the notehead
		if (IsOnTop && note.SmallChordNum > 0 && !note.IsBeamedGrace) {
			y = Math.Max(y, note.GlyphRect.Y + note.GlyphRect.Height + halfLine);
			x += note.GlyphRect.Width / 2;
		}
		return new(x, y);
	}

	/// <summary>
	/// Returns true when the slur goes above. A grace start goes below, and a slur across staves
	/// goes above. Otherwise the same-staff, same-voice sounding marks within the span's beats
	/// decide. If another voice in any of their measures is stemmed against the first mark, the
	/// slur takes the first mark's stem side; otherwise it goes above if any mark is stemmed down.
	/// </summary>
	private bool DefaultSlurOnTop() {
		if (StartNote != null && NoteFlags.IsGraceNote(StartNote.Note.Flags)) {
			return false;
		}

		if (StartNote != null && StopNote != null &&
			StartNote.MarkFrame.MeasureFrame.StaffFrame.Staff.Id != StopNote.MarkFrame.MeasureFrame.StaffFrame.Staff.Id) {
			// a slur between notes on different staves goes above
			return true;
		}

		var first = StartNote?.MarkFrame ?? StopNote?.MarkFrame;
		if (first == null) {
			return false;
		}

		// Both ends of the beat range are inclusive here, so marks on the span's last beat also
		// count.
		var end = Span.BeatNumber + Span.BeatDuration;
		var marks = _outline.MeasureSlices.Where(s => s.BeatNumber <= end && s.BeatNumber + s.BeatDuration >= Span.BeatNumber)
			.SelectMany(s => s.MeasureFrames).SelectMany(mf => mf.MarkFrames)
			.Where(m => m.Mark.MeasureStaffId == first.Mark.MeasureStaffId && m.Mark.Voice == first.Mark.Voice &&
				m.Mark.BeatNumber >= Span.BeatNumber && m.Mark.BeatNumber <= end &&
				m.NoteFrames.Any(n => !n.IsRest)).ToList();
		if (!marks.Any()) {
			// Keeps the anchor mark in the list so that the checks below never run on an empty
			// set.
			marks.Add(first);
		}

		if (marks.Any(m => m.MeasureFrame.MarkFrames.Any(o => o.Mark.Voice != m.Mark.Voice && o.HasStem &&
			o.NoteFrames.Any(n => !n.IsRest) && o.IsStemDown != first.IsStemDown))) {
			return !first.IsStemDown;
		}

		return marks.Any(static m => m is { HasStem: true, IsStemDown: true });
	}

	/// <summary>
	/// Places the tuplet outside the outermost side extent of all sounding marks within its beats,
	/// across every voice, with a margin of 0.3 staff lines. When placed below, its height is
	/// subtracted so the rectangle hangs under that point. The side comes from the first stemmed
	/// mark of the tuplet's own voice, and no stem counts as stem up. If that voice has no sounding
	/// marks here, nothing is changed and the span is not marked independent.
	/// </summary>
	private void PlaceTuplet(IEnumerable<MeasureFrame> measures) {
		_tupletMeasures = measures.ToList();

		// The duration of the tuplet is already determined in the model, so just determine the y
		var end = BeatNumber + BeatDuration;
		var marks = _tupletMeasures.SelectMany(static mf => mf.MarkFrames).Where(m => m.Mark.BeatNumber >= BeatNumber && m.Mark.BeatNumber <= end &&
			m.NoteFrames.Any(n => !n.IsRest)).ToList();

		var voice = StartNote?.MarkFrame.Mark.Voice ?? (Span.Voice);
		var voiceMarks = marks.Where(m => voice == null || m.Mark.Voice == voice).ToList();
		if (!voiceMarks.Any()) {
			return;
		}

		if (!Span.Flags.HasFlag(SpanFlag.Above) && !Span.Flags.HasFlag(SpanFlag.Below)) {
			var firstStemMark = voiceMarks.FirstOrDefault(static m => m.HasStem);
			IsOnTop = (firstStemMark == null || !firstStemMark.IsStemDown);
		}

		var margin = Options.StaffLineHeight * 0.3f;
		Rect.Y = IsOnTop ? marks.Max(m => m.SideExtent(true)) + margin : marks.Min(m => m.SideExtent(false)) - margin - Rect.Height;

		if (!_tupletWidened) {
			Rect.Width = Math.Max(Rect.Width, 0) + Options.GlyphNoteSize.Width;
			_tupletWidened = true;
		}

		IsIndependent = true;
	}

	/// <summary>
	/// Repeats the tuplet placement on the measures from the previous ComputeClearance call; does
	/// nothing before that call or for other span types.
	/// </summary>
	internal void PlaceTupletAgain() {
		if (Span is TupletSpan && _tupletMeasures != null) {
			PlaceTuplet(_tupletMeasures);
		}
	}

	/// <summary>
	/// For a slur, models the arch as height·4t(1−t) over the straight line joining the endpoints.
	/// Each mark strictly inside the beats is given t, its fraction of the slur's x length, and
	/// marks within 2% of either end are skipped. over is how far the mark's outer edge plus margin
	/// and half the stroke reaches past that line. The arch needed is over / (4t(1−t)); for
	/// example, over 6 at t = 0.5 needs 6, and at t = 0.25 it needs 8.
	/// </summary>
	public void ComputeClearance(IEnumerable<MeasureFrame> measures) {
		if (Span is TupletSpan) {
			PlaceTuplet(measures);
			return;
		}

		if (!IsSlur) {
			return;
		}

		var length = StopPoint.X - StartPoint.X;
		// A slur no longer than one notehead gets no clearance work, so MinArch and ArchExtent
		// keep their earlier values.
		if (length <= Options.GlyphNoteSize.Width) {
			return;
		}

		var margin = Options.StaffLineHeight * 0.3f;

		// the highest intervening notation of the events below/above, with its drawn stroke halfwidth
		var strokeHalf = PathEngraving.TieSlurThickness(100 * Options.StaffLineHeight, Options.StaffLineHeight, float.MaxValue);
		float maxArch = 0;
		var extents = new List<(float t, float over)>();
		foreach (var m in measures.SelectMany(static mf => mf.MarkFrames)) {
			if (m.Mark.BeatNumber <= BeatNumber || m.Mark.BeatNumber >= BeatNumber + BeatDuration || !m.NoteFrames.Any()) {
				continue;
			}

			var t = (_outline.GetPositionOfMark(m.Mark) + m.VoiceLeftOffset + Options.GlyphNoteSize.Width / 2 - StartPoint.X) / length;
			if (t <= 0.02f || t >= 0.98f) {
				continue;
			}

			var eventY = StartPoint.Y + t * (StopPoint.Y - StartPoint.Y);
			var extreme = m.SideExtent(IsOnTop);
			float over = IsOnTop ? extreme + margin - eventY : eventY - (extreme - margin);
			over += strokeHalf; // the stroke band, not just its centerline, must clear the notation
			if (over <= 0) {
				continue;
			}

			maxArch = Math.Max(maxArch, over / (4 * t * (1 - t)));
			extents.Add((t, over));
		}

		// cap the arch; when the music needs more, shift the whole slur away instead
		var maxArch2 = 2.2f * Options.StaffLineHeight;
		if (maxArch > maxArch2) {
			// The shift is the most any mark still sticks out under the capped arch. With a staff
			// line height of 10 the cap is 22, and a mark over by 30 at t = 0.5 moves both
			// endpoints 8 outward.
			var scale = extents.Max(c => c.over - maxArch2 * 4 * c.t * (1 - c.t));
			var shift = Math.Max(0, scale) * (IsOnTop ? 1 : -1);
			StartPoint = new ZPoint(StartPoint.X, StartPoint.Y + shift);
			StopPoint = new ZPoint(StopPoint.X, StopPoint.Y + shift);
			Rect.Y = StartPoint.Y;
			maxArch = maxArch2;
		}

		// the arch height and the outer extent it reaches
		MinArch = maxArch;
		// Height is measured along the straight chord between the endpoints, so a rising slur
		// counts its slope.
		var extentHeight = PathEngraving.TieSlurHeight(MathF.Sqrt(length * length + (StopPoint.Y - StartPoint.Y) * (StopPoint.Y - StartPoint.Y)), Options.StaffLineHeight, MinArch);
		ArchExtent = IsOnTop ? Math.Max(StartPoint.Y, StopPoint.Y) + extentHeight : Math.Min(StartPoint.Y, StopPoint.Y) - extentHeight;
	}

	// Grand-staff engraving: endpoints whose note sits on another staff than the drawn one are
	// translated into the drawn staff's frame, keeping their x; the arch extent is then recomputed.
	internal void RetargetAcrossStaves(Func<long, float> staffOffset) {
		// Only note-bound spans on a drawn staff are moved; a broken end has no note of its own in
		// this piece and keeps its point.
		if (DrawnStaffId == null || Span is not ISpanNotes) {
			return;
		}

		var own = DrawnStaffId.Value;
		var start = _spanBreak.IsBrokenStart ? null : StartNote;
		var stop = _spanBreak.IsBrokenEnd ? null : StopNote;
		if (start == null && stop == null) {
			return;
		}

		// translate an endpoint notehead off its own staff onto the drawn staff, keeping its beat x
		ZPoint ToDrawnStaff(NoteFrame? note, ZPoint point, long beat, bool isStart) {
			// The y is recomputed on the note's own staff and then moved by the difference between
			// the two staff offsets, while x stays where it was.
			if (note == null) {
				return point;
			}

			var on = note.MarkFrame.MeasureFrame.StaffFrame.Staff.Id;
			if (on == own) {
				return point;
			}

			var shifted = GetNotePoint(beat, note, point.Y, isStart, anyStaff: true);
			return new(point.X, shifted.Y + staffOffset(on) - staffOffset(own));
		}

		StartPoint = ToDrawnStaff(start, StartPoint, _spanBreak.BeatRange.BeatNumber, true);
		// The stop beat is the stop note's own beat when there is one, else the span's end.
		StopPoint = ToDrawnStaff(stop, StopPoint, StopNote?.Note.BeatNumber ?? BeatNumber + BeatDuration, false);

		// A slur between adjacent notes of one beam chain that sit on different staves
		// joins their notehead blocks, clear of the annotations on that side.
		if (IsSlur && start != null && stop != null) {
			var startStaff = start.MarkFrame.MeasureFrame.StaffFrame.Staff.Id;
			var stopStaff = stop.MarkFrame.MeasureFrame.StaffFrame.Staff.Id;
			var chain = start.MarkFrame.Mark.BeamChain;
			if (startStaff != stopStaff && chain != null && ReferenceEquals(chain, stop.MarkFrame.Mark.BeamChain) &&
				chain.Marks.IndexOf(stop.MarkFrame.Mark) - chain.Marks.IndexOf(start.MarkFrame.Mark) == 1) {
				var gap = Options.StaffLineHeight * 0.25f;

				float BeamSideY(NoteFrame note, long staff, bool lower) {
					// hug the noteheads and the annotations, not the stems
					var heads = note.MarkFrame.NoteFrames.Where(static n => !n.IsRest && !NoteFlags.IsGraceNote(n.Note.Flags)).ToList();
					var ornaments = note.MarkFrame.PriorVoices.Concat(note.MarkFrame.FollowingVoices)
						.Append(note.MarkFrame)
						.SelectMany(static m => m.AnnotationFrames).Where(c => c.GraceNote == null && c.Below != lower).ToList();
					// When lower is set, the point lies a gap beyond the highest notehead top and
					// the far edges of the annotations that are not Below. Otherwise it lies a gap
					// past the lowest notehead bottom and the near edges of the Below annotations.
					// The result is then moved into the drawn staff's frame.
					return (lower ? ornaments.Select(static f => f.Rect.Y + f.Rect.Height).Append(heads.Max(static n => n.NoteTop)).Max() + gap :
						ornaments.Select(static g => g.Rect.Y).Append(heads.Min(static n => n.NoteBottom)).Min() - gap) + staffOffset(staff) - staffOffset(own);
				}

				// The note on the staff with the larger id is approached from its top side and the
				// other from its bottom side, so the slur runs between the two staves. Both
				// endpoints also move back half a notehead.
				StartPoint = new(StartPoint.X - Options.GlyphNoteSize.Width * 0.5f, BeamSideY(start, startStaff, startStaff > stopStaff));
				StopPoint = new(StopPoint.X - Options.GlyphNoteSize.Width * 0.5f, BeamSideY(stop, stopStaff, stopStaff > startStaff));
				IsOnTop = startStaff > stopStaff;
			}
		}

		Rect.Y = StartPoint.Y;
		// The arch is recomputed with the same MinArch over the new endpoints, and only when
		// ComputeClearance set an extent.
		if (ArchExtent != null) {
			var length = StopPoint.X - StartPoint.X;
			var rise = StopPoint.Y - StartPoint.Y;
			var h = PathEngraving.TieSlurHeight(MathF.Sqrt(length * length + rise * rise), Options.StaffLineHeight, MinArch);
			ArchExtent = IsOnTop ? Math.Max(StartPoint.Y, StopPoint.Y) + h : Math.Min(StartPoint.Y, StopPoint.Y) - h;
		}
	}

	/// <summary>
	/// Spans tied to notes get their endpoints from the notes. Other spans only stretch their width
	/// to the beat before their end.
	/// </summary>
	public void FinalizeSize() {
		if (Span.FixedSize) {
			return;
		}

		if (Span is ISpanNotes spanNotes) {
			// find notes
			StartNote = _outline.GetNote(spanNotes.StartId);
			var beatRange = _spanBreak.BeatRange;
			// A missing start note is an error only when this piece begins at the span's own start
			// beat and that note is not hidden.
			if (StartNote == null && beatRange.BeatNumber == spanNotes.BeatNumber && !_outline.IsHiddenNote(spanNotes.StartId)) {
				throw new SystemException($"Could not find {Span.GetType().Name} start mark {spanNotes.BeatNumber}#{spanNotes.StartId}");
			}

			StopNote = _outline.GetNote(spanNotes.StopId);
			if (_slurDirectionUnset) {
				IsOnTop = DefaultSlurOnTop();
			}

			if (_tieDirectionUnset) {
				IsOnTop = DefaultTieOnTop();
			}

			// last beat of the note
			var beatNumber = beatRange.GetBeatEndNumber();
			var spanEndNumber = spanNotes.GetBeatEndNumber();

			// The piece must not end after the span itself; a piece that does throws an exception.
			if (beatNumber > spanEndNumber) {
				throw new SystemException($"End beat {beatRange} ({beatNumber}) beyond {spanNotes.BeatNumber}+{spanNotes.BeatDuration} ({spanNotes.GetBeatEndNumber()}) for {spanNotes}");
			}

			if (StopNote == null || _spanBreak.IsBrokenEnd) {
				// Without a stop note in this piece, the stop point is taken one beat before the
				// piece's end.
				beatNumber--;
			}

			NoteFrame? actualStart = _spanBreak.IsBrokenStart ? null : StartNote;
			NoteFrame? actualStop = _spanBreak.IsBrokenEnd ? null : StopNote;
			// When there is no start note, the start point uses half the measure height. The stop
			// point falls back to the start's y, so a missing stop gives a level line; when only
			// the stop is real, the start takes its y below.
			StartPoint = GetNotePoint(beatRange.BeatNumber, actualStart, Options.MeasureHeight / 2, true);
			var startShift = _stemShift;
			StopPoint = GetNotePoint(beatNumber, actualStop, StartPoint.Y, false);
			if (actualStop != null && actualStart == null) {
				StartPoint.Y = StopPoint.Y;
			}

			if (_spanBreak.IsBrokenEnd) {
				// A span broken at the system's end is kept at least two staff lines long.
				StopPoint.X = Math.Max(StopPoint.X, StartPoint.X + Options.StaffLineHeight * 2);
			}

			if (_spanBreak.IsBrokenStart) {
				// A continued span begins one notehead earlier so it reaches back toward the
				// system's start.
				Rect.X -= Options.GlyphNoteSize.Width;
				StartPoint.X -= Options.GlyphNoteSize.Width;
			}

			if (actualStart != null) {
				Rect.X = _outline.GetPositionOfBeatIn(actualStart.MarkFrame.Mark.MeasureId, BeatNumber);
			}

			Rect.Y = StartPoint.Y;
			if (StartNote != null) {
				Rect.X += StartNote.GlyphRect.X + StartNote.MarkFrame.VoiceLeftOffset;
			}

			// Uses the start point's stem offset, saved before the stop point overwrote
			// _stemShift.
			Rect.X += startShift;
			Rect.Width = StopPoint.X - StartPoint.X;
			// Ties and slurs move half a notehead right. Other slips move two noteheads right and
			// lose one notehead of width.
			if (Span is SlipSpan { Slip: SlipType.Tie or SlipType.Slur }) {
				Rect.X += Options.GlyphNoteSize.Width / 2;
			}
			else if (Span is SlipSpan) {
				Rect.X += Options.GlyphNoteSize.Width * 2;
				Rect.Width -= Options.GlyphNoteSize.Width;
			}
		}
		else {
			// The last beat before the end beat, but never before the span's first beat.
			var interpolateEnd = Math.Max(BeatNumber, this.GetBeatEndNumber() - 1);
			// Dashed words that end in this system stretch to that beat less one staff line.
			if (Span is WordsSpan && Span.Flags.HasFlag(SpanFlag.Dashed) && !ContinuesOnNextSystem) {
				Rect.Width = Math.Max(Rect.Width, _outline.GetPositionOfBeat(interpolateEnd, false) - Rect.X - Options.StaffLineHeight);
			}
			else if (Span is DynamicsSpan { IsHairpin: true } && !ContinuesOnNextSystem) {
				// don't run into the notes at the end
				Rect.Width = Math.Max(Math.Max(Rect.Width, IsContinuation ? Options.StaffLineHeight * 2 : 0),
					Math.Min(_outline.GetPositionOfBeat(interpolateEnd, false) - Options.StaffLineHeight * 0.5f,
						_outline.GetEndOfNotesBefore(this.GetBeatEndNumber()) ?? float.MaxValue) - Rect.X);
			}
			else {
				// Every other span stretches to that beat plus one notehead width; its width never
				// shrinks.
				Rect.Width = Math.Max(Rect.Width, _outline.GetPositionOfBeat(interpolateEnd, false) - Rect.X) + Options.GlyphNoteSize.Width;
			}

			if (Span is TupletSpan) {
				Rect.X += Options.GlyphNoteSize.Width / 2;
			}
		}
	}

	/// <summary>
	/// Sets each span type's initial size and side. A slur or tie with no direction flag is left
	/// below and marked unset for FinalizeSize to resolve.
	/// </summary>
	public SpanFrame(ScoreOutline outline, ScorePartSpan span, SpanBreak spanBreak) {
		Span = span;
		_spanBreak = spanBreak;
		_outline = outline;
		BeatNumber = spanBreak.BeatNumber;
		BeatDuration = spanBreak.BeatRange.BeatDuration;
		FontSize = Options.WordsFontSize;
		FontFace = span.FontFace;
		if (span is PedalSpan pedalSpan) {
			if (pedalSpan.Flags.HasFlag(SpanFlag.Line)) {
				Rect.Size = GlyphNames.GetZSize(GlyphName.Pedal, Options.Scale);
			}
			else {
				Rect.Size.Height = Options.PedalLineHeight;
			}

			IsOnTop = GetOnTop(false);
			IsBaseline = true;
		}
		else if (span is OctaveSpan) {
			Rect.Size.Height = Options.BracketHeight * 2;
			// An octave span flagged Up goes below by default; otherwise it goes above.
			IsOnTop = GetOnTop(!span.Flags.HasFlag(SpanFlag.Up));
		}
		else if (span is DynamicsSpan dynamic) {
			var glyphNames = DynamicSymbols.ToGlyphNames(dynamic.Dynamics);
			// Adjacent dynamic glyphs overlap, so glyph widths 10 and 12 with an overlap of 2 give
			// 20.
			Rect.Size.Width = glyphNames.Sum(g => GlyphNames.GetZSize(g, Options.Scale).Width) -
				(glyphNames.Count - 1) * Options.DynamicsOverlap;
			Rect.Size.Height = Options.DynamicsHeight;
			IsOnTop = GetOnTop(false);
		}
		else if (span is TupletSpan) {
			Rect.Size.Height = Options.TupletHeight;
			IsOnTop = GetOnTop(true);
		}
		else if (span is WordsSpan words) {
			FontSize = words.FontSize * Options.Scale;
			var fontMetrics = Options.GetFontMetrics(FontFace);
			var text = words.Text ?? "";
			// Text made only of a number and "bpm", with any spacing around, becomes a metronome
			// mark; "120 bpm" is engraved as "= 120".
			var match = Regex.Match(text, @"^\s*(\d+)\s*bpm\s*$");
			if (match.Success) {
				MetronomeBpm = int.Parse(match.Groups[1].Value);
				text = "= " + MetronomeBpm;
			}
			TextDescent = fontMetrics.MeasureDescent(text, FontSize);
			Rect.Size = fontMetrics.MeasureText(text, FontSize);
			if (MetronomeBpm != null) {
				// the tempo marking reads as a title at the score's start; fit it there but
				// never let it crowd the following notation
				float maxHeight = Options.GlyphNoteSize.Height / 2 + Options.StaffLineHeight * 2.5f;
				// The scale shrinks the note glyph when the text is lower than maxHeight, and
				// never goes above 1. The width adds the scaled note glyph plus a gap of 0.3 font
				// sizes.
				MetronomeScale = Math.Min(1.0f, Rect.Size.Height / maxHeight);
				Rect.Size = new(Options.GlyphNoteSize.Width * MetronomeScale + FontSize * 0.3f + Rect.Size.Width, Rect.Size.Height);
			}

			IsOnTop = GetOnTop(true);
		}
		else if (span is LyricSpan lyric) {
			Rect.Size = Options.GetFontMetrics(FontFace).MeasureText(lyric.Text ?? "", FontSize);
			IsBaseline = true;
			// A missing verse number counts as 1, and numbers of 1 or less get no step.
			BaselineStep = Math.Max(0, (int)(lyric.Number ?? 1) - 1) * FontSize * LyricLineSpacing;
			IsOnTop = false;
		}
		else if (span is SlipSpan) {
			Rect.Size.Height = Options.Scale * 40;
			// Down and Up flags win over Above and Below; Down puts the slip above and Up puts it
			// below.
			if (span.Flags.HasFlag(SpanFlag.Down)) {
				IsOnTop = true;
			}
			else if (span.Flags.HasFlag(SpanFlag.Up)) {
				IsOnTop = false;
			}
			else if (span.Flags.HasFlag(SpanFlag.Above) || span.Flags.HasFlag(SpanFlag.Below)) { // above and below handled after measurements
				IsOnTop = GetOnTop(false);
			}
			else {
				// later determined by preceding stem
				IsOnTop = false;
				_slurDirectionUnset = span is SlipSpan { Slip: SlipType.Slur };
				_tieDirectionUnset = span is SlipSpan { Slip: SlipType.Tie };
			}

			IsIndependent = true;
		}
		else if (span is JumpSpan jump) {
			var name = jump.JumpType.ToGlyphName();
			// A jump with a glyph uses the glyph's size; otherwise the text is measured only when
			// it is engraved, and the size stays zero if neither applies.
			if (name != null) {
				Rect.Size = GlyphNames.GetZSize(name.Value, Options.Scale);
			}
			else if (jump.ShouldEngraveText) {
				Rect.Size = Options.GetFontMetrics(FontFace).MeasureText(jump.DisplayText, FontSize);
			}
			IsOnTop = true;
			if (jump.JumpType == JumpType.Ending) {
				Rect.Size.Height = Options.StaffLineHeight * 2;
			}
		}
		else if (span is MeasureSpan) {
			IsIndependent = true;
		}
		else if (span is not HarmonySpan) {
			ZContexts.Warning(Options.Log, "[SPAN] unknown span type: {t} ({disc})", span.GetType().Name, span.Discriminator);
		}
	}

	public override string ToString() => Span.ToString();
}
