/*
 * Builds the drawable pieces for one mark, which is the group of notes or rests that one voice
 * sounds at one beat of a measure. The constructor finds the mark's layout frame, places the mark
 * horizontally from the score outline, and creates note engravings. It then adds accidentals,
 * ledger lines, dots and beamed grace stems in that order, because each later step reads the Notes
 * list filled first. EngraveAnnotations runs as a separate call and adds debug guides, the
 * arpeggio column and the frame's annotations. PrepareToGrade links the mark to its graded
 * counterpart, and ToShapeGroup gathers every collected part into the shape tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Outline;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Engraving.Engravings.Utils;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using Anchor = IZ.Core.Utils.Drawing.Anchor;

namespace Veldetro.Core.Engraving.Engravings.Concepts;

internal class MarkEngraving : ConceptEngraving, IBeatSpan {
    public int                            Index { get; set; }
    public override       uint?               StaffIdx            => (uint)Mark.MeasureStaffId;
    public override       ushort?             Voice               => Mark.Voice;
    protected override    string              ChildId             => Mark.GetChildId();
    public                GradedMarkContainer Grade               { get; } = new();
    public                List<NoteEngraving> Notes               { get; set; } = new();
    /// <summary>
    /// Filters out grace notes and builds a new list on every access, so changes to the result do
    /// not reach Notes.
    /// </summary>
    internal              List<NoteEngraving> NonGraceNotes       => Notes.Where(n => !NoteFlags.IsGraceNote(n.Note.Flags)).ToList();
    public                MarkFrame           MarkFrame           { get; }
    public override       float               TimeScale           => MeasureEngraving.TimeScale;
    public                MeasureEngraving    MeasureEngraving    { get; set; }
    public override       GradedObject        Graded              => GradedMark;
    public List<TextEngraving>     TextAnnotations       { get; set; } = new();
    public List<GlyphEngraving>    Dots                  { get; } = new();
    public List<GlyphEngraving>    Flags                 { get; set; } = new();
    public List<GlyphEngraving>    GlyphAnnotations      { get; set; } = new();
    public List<PathEngraving>     Paths                 { get; } = new();
    public List<LineEngraving>     Beams                 { get; set; } = new();
    public Mark Mark        { get; set; }
    public GradedMark GradedMark   { get; set; }
    public LineEngraving                       Stem               { get; set; }
    public PedalEngraving                      Pedal              { get; set; }
    public List<GlyphEngraving>                Clefs              { get; set; } = new();
    public List<LineEngraving>                 OctaveChevronLines { get; }      = new();
    public List<LineEngraving>                 DebugLines         { get; }      = new();
    public List<LineEngraving>                 GraceStems         { get; }      = new();
    /// <summary>
    /// With one note, decorations go above when that note has no stem or the mark's stem points
    /// down. With several notes, only the last note in Notes counts as above.
    /// </summary>
    public bool IsDecorationAbove(NoteEngraving noteEngraving) {
        if (Notes.Count <= 1) {
            return !Notes.First().NoteFrame.HasStem || MarkFrame.IsStemDown;
        }
        return Notes.Last() == noteEngraving;
    }

    internal ScoreEngraver  Engraver   { get; private set; }
    internal EngravingOptions Options    => Engraver.Options;
    public   List<LineEngraving>
              StaffLines { get; } = new List<LineEngraving>();

    public override EngravingStyle Style => EngravingStyle.Mark;

    /// <summary>
    /// The size covers staff lines, flags, beams, dots, the stem and the note engravings.
    /// Annotations, paths, clefs and grace stems are not part of it.
    /// </summary>
    public override ZSize Size => EngravingSizes.GetSize(
        GetShapes(StaffLines.Cast<ShapeEngraving>()
                           .Union(Flags)
                           .Union(Beams)
                           .Union(Dots)
                           .Union(new[] { Stem }))
            .Cast<IEngravedObject>()
            .Union(Notes));

    /// <summary>
    /// A null measure leaves GradedMark null. Otherwise the first graded mark whose expected mark
    /// has the same Uuid is taken, and each note is then linked to it, even when no match was
    /// found.
    /// </summary>
    internal void PrepareToGrade(GradedMeasure gradedMeasure) {
        GradedMark = gradedMeasure
            ?.GradedMarks
            .FirstOrDefault(m => m.ExpectedMark.Uuid.Equals(Mark.Uuid));
        foreach (var note in Notes) {
            note.PrepareToGrade(GradedMark);
        }
    }



    internal override ShapeGroup ToShapeGroup(ShapeGroup parent) {
        return base.ToShapeGroup(parent)
            .WithConcepts(Notes)
            .WithConcepts(Pedal)
            .WithShapes(TextAnnotations)
            .WithShapes(GlyphAnnotations)
            .WithShapes(Paths)
            .WithShapes(Clefs)
            .WithShapes(Stem)
            .WithShapes(GraceStems)
            .WithShapes(OctaveChevronLines)
            .WithShapes(DebugLines)
            .WithShapes(StaffLines)
            .WithShapes(Flags)
            .WithShapes(Beams)
            .WithShapes(Dots)
            ;
    }

    /// <summary>
    /// Places augmentation dots to the right of the rightmost non-rest note glyph, or one note
    /// width from the origin when every note is a rest. Rests place their own dots. Notes are
    /// handled from the highest step value down, and no two dots may share a step.
    /// </summary>
    internal List<GlyphEngraving> EngraveDots() {
        var    glyphs     = new List<GlyphEngraving>();
        var    dotSize  = GlyphNames.GetZSize(GlyphName.NoteDot, Options.Scale);
        var    dotPadding = 10 * Options.Scale;
        var    notes      = Notes.Where(n => !n.IsRest).ToList();
        float  left       = notes.Any() ? notes.Max(n => n.NoteFrame.GlyphRect.Position.X + Options.GlyphNoteSize.Width) : Options.GlyphNoteSize.Width;
        // The on-line shift goes toward lower step values only when prior voices exist and the
        // stem is down. Otherwise it goes toward higher values.
        var    stemDown   = MarkFrame.PriorVoices.Any() && MarkFrame.IsStemDown;
        var    dotAdjust  = Options.GlyphNoteSize.Height / 2f;
        var    stepsTaken = new HashSet<int>();
        foreach (var note in Notes.Where(n => n.Note.DotCount > 0).OrderByDescending(n => n.NoteFrame.Steps)) {
            if (note.IsRest) {
                glyphs.AddRange(note.EngraveDots(MarkFrame.VoiceRightOffset));
                continue;
            }

            var degree = note.NoteFrame.Steps;
            // A dot never sits on a line, so a note on a line moves its dot one step into the next
            // space. For example, with the stem not pushed down, a line note at step 4 puts its
            // dot at step 5.
            var steps  = note.IsOnLine ? degree + (stemDown ? -1 : 1) : degree;
            // Collisions move the dot two steps lower, to the next space. For example, after a
            // line note at 4 has taken step 5, a space note at 5 gets step 3.
            while (stepsTaken.Contains(steps)) {
                steps -= 2;
            }

            stepsTaken.Add(steps);
            // Each step of offset from the note's own degree moves the dot by half a note-glyph
            // height. The dot is centred vertically on the note's centre line.
            var top = note.Position.Y + Options.GlyphNoteSize.Height / 2f - dotSize.Height / 2 + (steps - degree) * dotAdjust;
            var x   = left + dotPadding + MarkFrame.VoiceRightOffset;
            // Repeated dots for one note are spaced by one dot width plus the padding.
            for (var d = 0; d < note.Note.DotCount; d++) {
                glyphs.Add(new GlyphEngraving(Engraver, GlyphName.NoteDot, new(x, top), EngravingStyle.NoteDot, BeatNumber, BeatDuration));
                x += dotSize.Width + dotPadding;
            }
        }

        return glyphs;
    }

    /// <summary>
    /// Text annotations keep the frame's rectangle. Glyph annotations can be right-justified or
    /// flipped. The return value is the frame's top edge for annotations above and its Y for those
    /// below.
    /// </summary>
    internal float EngraveAnnotation(MarkAnnotationFrame ann) {
        if (ann.Text != null) {
            var position = ann.Rect.Position;
            var text = new TextEngraving(
                Engraver,
                ann.Text,
                position,
                ann.Rect.Size,
                EngravingStyle.OtherAnnotation,
                ann.FontFace,
                ann.FontSize,
                Anchor.Bottom | Anchor.Left,
                BeatNumber,
                BeatDuration
            );
            TextAnnotations.Add(text);
        } else {
            var position = ann.Rect.Position;
            var glyph = new GlyphEngraving(Engraver, ann.GlyphName, position, EngravingStyle.OtherAnnotation, BeatNumber, BeatDuration);
            if (ann.RightJustify) {
                // Right justification sets X so that the glyph's right edge lands on the mark's
                // end beat. The value is taken relative to the mark's own outline position.
                glyph.Position.X = Engraver.Outline.GetPositionOfBeatIn(Mark.MeasureId, Mark.GetBeatEndNumber()) -
                                   Engraver.Outline.GetPositionOfMark(Mark) - glyph.Size.Width;
            }

            glyph.FlipX = ann.FlipX;
            // A staccatissimo placed below is always flipped vertically, whatever the frame's
            // FlipY says.
            glyph.FlipY = ann.FlipY || (ann.Below && ann.GlyphName == GlyphName.Staccatissimo);
            GlyphAnnotations.Add(glyph);
        }

        if (!ann.Below) {
            return ann.Rect.Top;
        }

        return ann.Rect.Y;
    }

    /// <summary>
    /// Builds one ledger line for each step in the frame's ledger-line list.
    /// </summary>
    internal List<LineEngraving> EngraveStaffLineSteps() {
        return MarkFrame.LedgerLines.Select(step => {
                                             // Each ledger line reaches 20 scaled units past both
                                             // sides of the note glyph. The half-width shift then
                                             // centres the line on a glyph that starts at x = 0.
                                             var    left  = -Options.GlyphNoteSize.Width / 2 - 20  * Options.Scale;
                                             var    right = +Options.GlyphNoteSize.Width / 2 + 20  * Options.Scale;
                                             var    r         = Options.GlyphNoteSize.Width / 2f;
                                             // The line's height is taken from the outline at step
                                             // + 1 rather than at the listed step itself.
                                             float bottom  = Engraver.Outline.GetStepY(step + 1);
                                             return new LineEngraving(Context, $"staff{step}",
                                                 new(left + r, bottom),
                                                 new(right + r, bottom),
                                                 EngravingStyle.Staff, BeatNumber, BeatDuration);
                                         })
                            .ToList();
    }

    public void EngraveAnnotations(StaffEngraving staff) {
        // In debug mode, horizontal guides at the note and annotation edges go into
        // OctaveChevronLines.
        if (Options.Debug) {
            OctaveChevronLines.Add(new(Context, "debug1",
                new(0,                      MarkFrame.NoteTopEdge),
                new(Options.GlyphNoteSize.Width, MarkFrame.NoteTopEdge),
                EngravingStyle.Debug2, BeatNumber, 0));
            OctaveChevronLines.Add(new(Context, "debug2",
                new(0,                      MarkFrame.NoteBottomEdge),
                new(Options.GlyphNoteSize.Width, MarkFrame.NoteBottomEdge),
                EngravingStyle.Debug2, BeatNumber, 0));
            OctaveChevronLines.Add(new(Context, "debug3",
                new(0,                      MarkFrame.AnnotationTopEdge),
                new(Options.GlyphNoteSize.Width, MarkFrame.AnnotationTopEdge),
                EngravingStyle.Debug, BeatNumber, 0));
            OctaveChevronLines.Add(new(Context, "debug4",
                new(0,                      MarkFrame.AnnotationBottomEdge),
                new(Options.GlyphNoteSize.Width, MarkFrame.AnnotationBottomEdge),
                EngravingStyle.Debug, BeatNumber, 0));
        }

        var left = MarkFrame.LeftAnnotations;
        if (Mark.Flags.HasFlag(MarkFlag.Arpeggiate)) {
            // The arpeggio spans the non-grace notes, or every note when the mark has only grace
            // notes.
            var arpeggioNotes = Notes.Where(n => !NoteFlags.IsGraceNote(n.Note.Flags)).ToList();
            if (!arpeggioNotes.Any()) {
                arpeggioNotes = Notes;
            }

            float noteLineHalf = Options.StaffLineHeight / 2;
            float noteTop      = arpeggioNotes.Min(n => n.Position.Y) - noteLineHalf;
            float noteBottom   = arpeggioNotes.Max(n => n.Position.Y + n.Size.Height) + noteLineHalf;

            float glyphHeight = GlyphNames.GetZSize(GlyphName.Arpeggio, Options.Scale).Height;
            // This evaluates to about 0.222, so each glyph after the first starts about 0.778
            // glyph heights below the previous one.
            float overlapFactor = 0.2f / (0.7f + 0.2f); // amount of overlap / height of glyph

            float glyphStep    = glyphHeight - overlapFactor * glyphHeight;
            // Counts how many overlapping glyphs cover the span, with a minimum of one. For
            // example, a span of 100 with glyph height 30 gives a step of about 23.3, so ceil(70 /
            // 23.3) + 1 = 4 glyphs covering 100.
            int   glyphCount   = Math.Max(1, (int)Math.Ceiling((noteBottom - noteTop - glyphHeight) / glyphStep) + 1);
            float totalSpan    = glyphStep * (glyphCount - 1) + glyphHeight;
            // Centres the glyph column on the note span, so any overshoot is split evenly above
            // and below.
            float startY       = noteTop + (noteBottom - noteTop - totalSpan) / 2;

            float glyphWidth = 0;

            for (int a = 0; a < glyphCount; a++) {
                // Glyphs sit at -left, to the left of the mark origin, by the width reserved for
                // left annotations in the frame.
                var arpeggio = new GlyphEngraving(Engraver, GlyphName.Arpeggio, new(-left, startY + a * glyphStep), EngravingStyle.OtherAnnotation, BeatNumber, BeatDuration);
                GlyphAnnotations.Add(arpeggio);
                glyphWidth = arpeggio.Size.Width;
            }

            var up   = Mark.Flags.HasFlag(MarkFlag.ArpeggiateUp);
            var down = Mark.Flags.HasFlag(MarkFlag.ArpeggiateDown);

            // ArpeggiateUp draws a triangle whose flat edge is at the path's top and whose apex is
            // at pathHeight. It is placed so it overlaps the bottom of the column by a fifth of
            // its height. Otherwise the triangle is mirrored and placed above the column's top.
            if (up || down) {
                float pathWidth  = Options.StaffLineHeight * 0.8f;
                float pathHeight = Options.StaffLineHeight * 0.9f;

                float pathX = -left + glyphWidth / 2f;
                var arpeggioArrow = new PathEngraving(Context,
                    new(pathX - pathWidth / 2f,
                        up
                            ? startY + totalSpan - pathHeight * 0.2f
                            : startY       - pathHeight * 0.8f),
                    EngravingStyle.OtherAnnotation,
                    BeatNumber, BeatDuration);

                if (up) {
                    arpeggioArrow.Path.MoveTo(0, 0);
                    arpeggioArrow.Path.LineTo(pathWidth, 0);
                    arpeggioArrow.Path.LineTo(pathWidth / 2f, pathHeight);
                } else {
                    arpeggioArrow.Path.MoveTo(0, pathHeight);
                    arpeggioArrow.Path.LineTo(pathWidth, pathHeight);
                    arpeggioArrow.Path.LineTo(pathWidth / 2f, 0);
                }

                arpeggioArrow.Path.Close();
                Paths.Add(arpeggioArrow);
            }

            left -= glyphWidth;
        }

        foreach (var ann in MarkFrame.AnnotationFrames) {
            EngraveAnnotation(ann);
        }
    }

    /// <summary>
    /// Throws if the measure frame has no frame for this mark. The message lists the frame uuids
    /// that do exist.
    /// </summary>
    public MarkEngraving(ScoreEngraver engraver, ScorePart part, int markNum, Mark mark, MeasureEngraving measureEngraving) {
        Engraver = engraver;
        Context  = engraver.Context;
        var frame = measureEngraving.MeasureFrame.FindMarkFrame(mark.GetScoreUuid());
        if (frame == null) {
            throw new SystemException($"Missing mark frame {mark.GetScoreUuid()} using {measureEngraving.MeasureFrame.Uuid} in {string.Join(", ", measureEngraving.MeasureFrame.MarkFrames.Select(e => e.Uuid))}");
        }
        MarkFrame  = frame;
        Mark       = mark;
        Index      = markNum;
        // X is the mark's outline position made relative to the measure, plus this voice's left
        // offset within the mark.
        Position.X = Engraver.Outline.GetPositionOfMark(mark) - measureEngraving.Position.X + MarkFrame.VoiceLeftOffset;
        Position.Y = 0;
        BeatNumber       = Mark.BeatNumber;
        BeatDuration     = Mark.BeatDuration;
        MeasureEngraving = measureEngraving;

        // Draws a clef only for marks after the measure's first beat, so a clef change inside the
        // measure appears just left of the mark.
        if (Mark.BeatNumber > measureEngraving.BeatNumber && Mark.Clef != null) {
            Clefs.AddRange(GlyphEngraving.Clef(engraver, Mark.Clef, -MarkFrame.LeftClef, Mark.BeatNumber));
        }

        var haveNote = false;
        // Hidden rests get no engraving. Only a non-rest note sets haveNote, which then enables
        // ledger lines.
        foreach (var is_note in Mark.Notes) {
            if (NoteFlags.IsHiddenRest(is_note)) {
                continue;
            }

            if (!is_note.Flags.HasFlag(NoteFlag.Rest)) {
                haveNote = true;
            }

            Notes.Add(new NoteEngraving(is_note, this));
        }

        var accidentals = Notes.Where(n => n.NoteFrame.RenderAccidental != 0).ToList();
        // Accidental notes are sorted by ascending semitone before their glyphs are built.
        accidentals.Sort((a, b) => a.NoteSemitone.CompareTo(b.NoteSemitone));

        for (var a = 0; a < accidentals.Count; a++) {
            var note  = accidentals[a];
            var acc   = CompileAccidentals(a, accidentals);
            note.Accidentals.AddRange(acc);
        }

        if (haveNote) {
            StaffLines.AddRange(EngraveStaffLineSteps());
        }

        Dots.AddRange(EngraveDots());

        EngraveGraceBeams();
    }

    /// <summary>
    /// Draws shared stems and beams for beamed grace notes. The notes are grouped into small chords
    /// by SmallChordNum, and the groups are ordered by descending key. At least two chords are
    /// needed.
    /// </summary>
    void EngraveGraceBeams() {
        var graceNotes = Notes
            .Where(n => n.NoteFrame.IsBeamedGrace)
            .GroupBy(n => n.NoteFrame.SmallChordNum)
            .OrderByDescending(g => g.Key)
            .Select(g => g.ToList())
            .ToList();

        if (graceNotes.Count < 2) {
            return;
        }
        // Grace parts use 0.65 of normal size. Each flag beyond the first lengthens the stems by
        // one flag height.
        var scale = 0.65f;
        var flagHeight = Options.StaffLineHeight * 0.75f * scale;
        var stemW = Options.StemLineThickness;
        var stemLength = Options.StaffLineHeight * 3.5f * scale;
        var flags = Math.Max(1, graceNotes.SelectMany(x => x).Max(n => n.Note.BeatFragment.FlagCount()));
        stemLength += (flags - 1) * flagHeight;
        var beamThickness = 30f * Options.Scale * scale;
        // For each chord, the stem x is at the right edge of its widest glyph minus half a stem
        // width. The stem runs from the centre of its highest note (y0) to the centre of its
        // lowest note (y1).
        var stems = graceNotes.Select(
            c => (x: c.Max(n => n.Position.X + n.NoteFrame.GlyphRect.Width) - stemW / 2, // x position
                   y0: c.Min(n => n.Position.Y) + c[0].NoteFrame.GlyphRect.Height / 2,     // top y
                   y1: c.Max(n => n.Position.Y + n.NoteFrame.GlyphRect.Height / 2)) // bottom y
            ).ToList();
        var x0 = stems.First().x;
        var x1 = stems.Last().x;
        var y0 = stems.First().Item3 + stemLength;
        var y1 = stems.Last().Item3 + stemLength;
        var staffLineHeight = Options.StaffLineHeight;
        // The beam line joins the first and last stem bottoms, but its slope is limited to half a
        // staff line. For example, bottoms of 100 and 140 with a staff line height of 20 give a
        // rise of 10.
        var rise = Math.Clamp(y1 - y0, -staffLineHeight / 2, staffLineHeight / 2);
        float lineBottomAt(float x) {
            // This interpolates linearly and stays flat when x1 is not right of x0. It reads y0
            // when called, so the change below moves the whole line.
            return y0 + (x1 > x0 ? (rise * (x - x0)) / (x1 - x0) : 0);
        }
        // Finds how far any stem's lowest note plus its stem length would pass the beam line. The
        // line is then lowered by that amount so every stem keeps its full length.
        var   taller = stems.Max(s => s.y1 + stemLength - lineBottomAt(s.Item1));
        y0 = y0 + Math.Max(0, taller);
        foreach (var f in stems) {
            GraceStems.Add(new (Context, $"graceStem{f.x}", new(f.x, f.y0), new(f.x, lineBottomAt(f.x)), EngravingStyle.Stem, BeatNumber, 0));
        }

        var left = x0 - stemW / 2;
        var right = x1 + stemW / 2;
        // Each beam is a band beamThickness high that follows the slanted line. Each further beam
        // is raised by one flag height.
        for (var f = 0; f < flags; f++) {
            var flagLeftTop = lineBottomAt(left) - f * flagHeight;
            var flagRightTop = lineBottomAt(right) - f * flagHeight;
            // The path origin is at the higher corner minus the thickness, so all path coordinates
            // stay non-negative.
            var flagTop = Math.Min(flagLeftTop, flagRightTop) - beamThickness;

            var beam = new PathEngraving(Context, new(left, flagTop), EngravingStyle.OtherAnnotation, BeatNumber, 0);
            beam.Path.MoveTo(0, flagLeftTop - flagTop);
            beam.Path.LineTo(right - left, flagRightTop - flagTop);
            beam.Path.LineTo(right - left, flagRightTop - beamThickness - flagTop);
            beam.Path.LineTo(0, flagLeftTop - beamThickness - flagTop);
            beam.Path.Close();
            Paths.Add(beam);
        }
    }

    /// <summary>
    /// Builds the accidental glyphs for all[idx] in coordinates relative to that note's glyph,
    /// ending at accidentalRight. Several glyphs are laid out right to left, one accidental width
    /// apart.
    /// </summary>
    private List<GlyphEngraving> CompileAccidentals(int idx, List<NoteEngraving> all) {
        var note   = all[idx];
        var n        = note.Note;
        var letter   = n.NoteLetter;
        var pos      = n.BeatNumber;
        var dur      = n.BeatDuration;
        var symbol = note.NoteFrame.RenderAccidental;

        var glyphs = new List<GlyphEngraving>();
        if (symbol == 0) {
            return glyphs;
        }

        float accWidth = Options.GlyphAccidentalSize.Width;

        // A right edge precomputed by the mark frame wins. Without one, a small-chord note places
        // the accidental half a padding left of its glyph, and any other note places it one
        // padding left of the origin.
        float accidentalRight = MarkFrame.AccidentalRight.TryGetValue(note.NoteFrame, out var v ) ? v
                              : note.NoteFrame.SmallChordNum > 0
                              ? note.NoteFrame.GlyphRect.X - Options.AccidentalPadding * 0.5f
                              : -Options.AccidentalPadding;
        var at_x = accidentalRight - note.NoteFrame.GlyphRect.X - accWidth;

        var names = new List<GlyphName>();
        // A natural always uses the single natural glyph. Other accidentals are split by semitone
        // amount into glyph names.
        if (n.Accidental == AccidentalSymbol.Natural) {
            names.Add(GlyphName.AccidentalNatural);
        } else {
            var (namesList, remainder) = GlyphNames.GetAccidentalGlyphNames(n.Accidental.ToSemitones());
            names.AddRange(namesList);
            // A remainder above 0.1 semitone cannot be shown by the glyphs, so it is only logged.
            if (Math.Abs(remainder) > 0.1) {
                Log.Warning("[ACCIDENTAL] not perfectly divided {letter} +{accidental} %= {remainder}", letter, n.Accidental, remainder);
            }
        }

        var pos_at = new ZPoint(at_x, 0);
        foreach (var gn in names) {
            // Each glyph is raised by its own accidental-centre offset, so glyphs of different
            // shapes line up on the note.
            pos_at.Y = -Options.GetGlyphAccidentalCenter(gn);
            glyphs.Add(new GlyphEngraving(Engraver, gn, new(pos_at.X, pos_at.Y), EngravingStyle.Accidental, pos, dur));
            pos_at.X -= accWidth;
        }

        return glyphs;
    }
}
