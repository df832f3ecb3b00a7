/*
 * Builds the drawn form of one measure on one staff from the engraver's layout outline. The
 * constructor looks up the measure's slice and frame, then creates the measure number, clef, key
 * and time glyphs, courtesy signs, bar lines, debug lines, staff lines, and one MarkEngraving for
 * each non-empty mark. Stems, beams, hooks and flags are added later. FinalizeEngravings draws the
 * beams that stay on one staff and the mark annotations, while EngraveCrossStaffBeams draws
 * cross-staff beams once, guarded by a flag. Beam and hook lines are stored on the first mark of
 * each beam chain, so their X values are relative to that mark. PrepareToGrade links the measure
 * and its marks to graded results by UUID, and ToShapeGroup gathers every piece into one shape
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Engraving.Engravings.Outline;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Utils;

namespace Veldetro.Core.Engraving.Engravings.Concepts {

    internal class MeasureEngraving : ConceptEngraving, IBeatSpan {
        /// <summary>
        /// Set on the first call to EngraveCrossStaffBeams, so later calls return without drawing
        /// the cross-staff beams again.
        /// </summary>
        private bool _crossStaffBeamsEngraved = false;
        public Measure Measure { get; set; }
        public MeasureSlice MeasureSlice { get; set; }
        public MeasureFrame MeasureFrame { get; set; }
        public GradedMeasure GradedMeasure { get; set; }
        public override uint? StaffIdx => (uint) Measure.StaffId;

        public override float TimeScale {
            get { return MeasureSlice.TimeScale; }
        }

        public MusicClef Clef { get; set; }
        protected override string ChildId => Measure.GetChildId();
        public override EngravingStyle Style => EngravingStyle.MeasureLight;
    /// <summary>
    /// Starts as 0 by 0 in the constructor and is then replaced by the slice's size.
    /// </summary>
    public override ZSize Size => MeasureSize;
    public ZSize MeasureSize { get; set; }
        public float LeftPadding { get; set; }
        public float RightPadding { get; set; }
        public TextEngraving MeasureNumber { get; set; }
        /// <summary>
        /// Filled only when Options.Debug is set.
        /// </summary>
        public List<LineEngraving> DebugLines { get; } = new List<LineEngraving>();
        /// <summary>
        /// Holds the bar lines and five staff lines for each measure line segment.
        /// </summary>
        public List<LineEngraving> Lines { get; } = new List<LineEngraving>();
        public List<MarkEngraving> MarkEngravings { get; } = new List<MarkEngraving>();
    public List<GlyphEngraving> Glyphs { get; } = new List<GlyphEngraving>();
    public override GradedObject Graded => GradedMeasure;

        internal void PrepareToGrade(List<GradedMeasure> measures) {
            // Matches on the expected measure's Uuid; if nothing matches, GradedMeasure is null
            // and that null is passed on to every mark.
            GradedMeasure = measures.FirstOrDefault(n => n.ExpectedMeasure.Uuid.Equals(Measure.Uuid));
            foreach (var mark in MarkEngravings) {
                mark.PrepareToGrade(GradedMeasure);
            }
        }

        /// <summary>
        /// MeasureNumber is null unless this measure starts a new line on the top staff.
        /// </summary>
        internal override ShapeGroup ToShapeGroup(ShapeGroup parent) {
            return base.ToShapeGroup(parent)
                .WithConcepts(MarkEngravings)
                .WithShapes(MeasureNumber)
                .WithShapes(DebugLines)
                .WithShapes(Lines)
                .WithShapes(Glyphs);
        }

        private ScoreEngraver Engraver { get; set; }
        private EngravingOptions Options => Engraver.Options;

        internal MeasureEngraving(
            ScoreEngraver engraver,
            StaffEngraving staffEngraving,
            Measure measure, int num
        ) {
            Context = engraver.Context;
            Engraver = engraver;
            StaffEngraving = staffEngraving;
            ConstrainOnset = false;
            BeatNumber = measure.BeatNumber;
            BeatDuration = measure.BeatDuration;
            Measure = measure;
            MeasureSize = new ZSize(0, 0);
            // num indexes the outline's measure slices; num 0 also marks the first measure, which
            // always gets a clef.
            MeasureSlice = engraver.Outline.GetMeasureSlice(num);
            var mf = MeasureSlice.MeasureFrames.FirstOrDefault(f => f.Uuid.Equals(measure.GetScoreUuid()));
            // A slice without a frame for this measure's score UUID is treated as fatal.
            MeasureFrame = mf ?? throw new System.SystemException("Missing measure frame " + measure.GetScoreUuid());

            // Add the measure number
            if (MeasureSlice.IsNewLine && num > 0 && staffEngraving.IsTop) {
                // If any staff of any part begins with a measure whose Flags equal Pickup, the
                // shown number is num instead of num + 1. For example, slice 4 shows "4" with a
                // pickup and "5" without one.
                bool unnumbered = engraver.Parts.SelectMany(p => p.Staves).Any(s => s.Measures.FirstOrDefault() is { Flags: MeasureFlag.Pickup });
                // Y is the larger of the above/below height plus the staves height, or half the
                // space left after two staves heights plus a treble clef's height. It then gets 20
                // scaled units more, with the text anchored bottom-left at X 0.
                MeasureNumber = new TextEngraving(Engraver, $"{num + (unnumbered ? 0 : 1)}",
                    new ZPoint(0,
                        Math.Max(
                            Options.MeasureHeightAboveBelow + Options.StavesHeight,
                            (Options.MeasureHeight - Options.StavesHeight * 2) / 2 + GlyphNames.GetZSize(GlyphName.ClefTreble, Options.Scale).Height
                        ) + 20 * Options.Scale
                    ),
                    EngravingStyle.MeasureNumber,
                    EngravingFontFace.Bold | EngravingFontFace.Italic,
                    100 * Options.Scale,
                    Anchor.Bottom | Anchor.Left,
                    measure.BeatNumber
                );
            }

            // Add the clef, key, time changes
            Clef = MeasureFrame.Clef;
            // A clef is drawn at a recorded clef change, or on the first measure even when there
            // is no change.
            if (MeasureFrame.ClefChange != null || num == 0) {
                Glyphs.AddRange(
                    GlyphEngraving.Clef(Engraver, Clef, MeasureFrame.ClefX, measure.BeatNumber)
                );
            }
            if (MeasureFrame.KeyChange != null) {
                EngraveKey(MeasureFrame.KeyChange, Clef, MeasureFrame.KeyX);
            }
            if (MeasureFrame.TimeChange != null) {
                EngraveTime(MeasureFrame.TimeChange, MeasureFrame.TimeX);
            }

            // Get clef at end
            var lastClef = MeasureFrame.MarkFrames.OrderBy(m => m.Mark.BeatNumber).LastOrDefault()?.Clef ?? Clef;

            // Add any courtesy clef, key signature, time signature
            if (MeasureFrame.CourtesyClef != null) {
                // A courtesy clef is placed one beat before the measure's end beat.
                Glyphs.AddRange(
                    GlyphEngraving.Clef(Engraver, MeasureFrame.CourtesyClef, MeasureFrame.CourtesyClefX, SongBeatSpans.GetBeatEndNumber(measure) - 1)
                );
            }
            if (MeasureFrame.CourtesyKey != null) {
                // A courtesy key uses the courtesy clef if there is one, and otherwise the end
                // clef, so its accidentals land on the lines of the clef in force there.
                EngraveKey(MeasureFrame.CourtesyKey, MeasureFrame.CourtesyClef ?? lastClef, MeasureFrame.CourtesyKeyX);
            }
            if (MeasureFrame.CourtesyTime != null) {
                EngraveTime(MeasureFrame.CourtesyTime, MeasureFrame.CourtesyTimeX);
            }

            // Set positioning parameters of the measure itself
            LeftPadding = MeasureSlice.Padding.Left;
            RightPadding = MeasureSlice.Padding.Right;
            Position = MeasureSlice.Position;
            MeasureSize = MeasureSlice.Size;

            // The "bar-start" and "bar-stop" prefixes keep the line ids of the two bar frames
            // apart.
            EngraveBarLines("bar-start", MeasureFrame.LeftBarFrame);
            EngraveBarLines("bar-stop", MeasureFrame.RightBarFrame);

            // Add the debug lines for the measure
            if (Options.Debug) {
                // The lower debug line uses the underflow clamped to at most 0. The upper one uses
                // the measure height plus the overflow clamped to at least 0, so both lie at or
                // beyond the staff area.
                var underflowY = Math.Min(0, MeasureFrame.UnderflowY);
                DebugLines.Add(new LineEngraving(Context, "debug1", new ZPoint(0, underflowY),
                    new ZPoint(MeasureSize.Width, underflowY), EngravingStyle.Debug, BeatNumber, BeatDuration));
                var overflowY = Options.MeasureHeight + Math.Max(0, MeasureFrame.OverflowY);
                DebugLines.Add(new LineEngraving(Context, "debug2", new ZPoint(0, overflowY),
                    new ZPoint(MeasureSize.Width, overflowY), EngravingStyle.Debug, BeatNumber, BeatDuration));
            }

            // Add the staff lines for the measure
            var slice = 0;
            // Each measure line segment gets five staff lines at steps 1, 3, 5, 7 and 9. The
            // segment index goes into each line's id.
            foreach (var lines in MeasureSlice.MeasureLines) {
                for (var idx = 0; idx < 5; idx++) {
                    var from = new ZPoint(lines.LocalX, Engraver.Outline.GetStepY(idx * 2 + 1));
                    var to = new ZPoint(from.X + lines.Width, from.Y);
                    Lines.Add(new LineEngraving(Context, $"staff{idx}-slice{slice}", from, to,
                        EngravingStyle.Staff, lines.BeatNumber, lines.BeatDuration));
                }
                slice++;
            }

            // Add the marks for the measure
            var sourceMarks = MeasureFrame.MarkFrames.Select(f => f.Mark).ToList();
            // n counts all mark frames, empty ones included, so skipping empty marks leaves gaps
            // in the indexes passed to MarkEngraving.
            for (int n = 0; n < sourceMarks.Count; n++) {
                var mark = sourceMarks[n];
                if (mark.IsEmpty) {
                    continue;
                }
                var markEngraving = new MarkEngraving(Engraver, staffEngraving.ScorePart, n, mark, this);
                MarkEngravings.Add(markEngraving);
            }
        }

        /// <summary>
        /// The flag count is the larger of the mark's beam count and the highest NumFlags among its
        /// non-grace notes. Flags already on the mark count toward it. Each new flag moves 60
        /// scaled units along the stem direction; at scale 1 with the stem down, flags sit at
        /// stemY, stemY+60, and so on.
        /// </summary>
        private void EngraveFlags(MarkEngraving mark, BeamFrame beamFrame) {
            var beams = mark.Mark.Beams?.NumBeams ?? 0;
            var numFlags = Math.Max(beams, mark.NonGraceNotes.Max(m => m.NoteFrame.NumFlags));
            var stemY = mark.MarkFrame.StemActualY;
            var flagStep = (beamFrame.IsStemDown ? 1 : -1) * Options.Scale * 60;
            var flagY = stemY;
            while (mark.Flags.Count < numFlags) {
                var flagGlyph = new GlyphEngraving(Engraver, beamFrame.IsStemDown ? GlyphName.FlagDown : GlyphName.FlagUp,
                    new ZPoint(beamFrame.XOffset, flagY), EngravingStyle.Flag, mark.BeatNumber, mark.BeatDuration);
                // Flags on up stems are raised by their own height.
                if (!beamFrame.IsStemDown) {
                    flagGlyph.Position.Y -= flagGlyph.Size.Height;
                }
                mark.Flags.Add(flagGlyph);
                flagY += flagStep;
            }
        }

        private void EngraveBeamSpan(List<MarkEngraving> chain, BeamFrame beamFrame, BeamSpanFrame spanFrame) {
            // Beam level 1 sits at the stem end, and each further level shifts by LevelGap with a
            // sign that follows the stem direction. For example, level 3 with a gap of 10 and an
            // up stem gives -20.
            var levelOffset = (beamFrame.IsStemDown ? 1 : -1) * (spanFrame.Level - 1) * beamFrame.LevelGap;
            var span = spanFrame.Span;
            // X values are taken relative to the chain's first mark because the line is stored on
            // that mark.
            var startX = chain[span.Start].Position.X - chain[0].Position.X;
            var endX = chain[span.End].Position.X - chain[0].Position.X;
            // Both ends are stretched outward by 4 scaled units past the stem X.
            var halfHalf = Options.Scale * 8 / 2f;
            var xFrom = startX + beamFrame.StemXOffset(beamFrame.MarkFrames[span.Start]) - halfHalf;
            var xTo = endX + beamFrame.StemXOffset(beamFrame.MarkFrames[span.End]) + halfHalf;
            // A cross-staff beam uses one shared CrossBeamY at both ends. Other beams follow each
            // end's stem Y, so they can slope.
            var yFrom = (beamFrame.IsCrossStaff ? beamFrame.CrossBeamY : beamFrame.MarkFrames[span.Start].StemActualY) + levelOffset;
            var yTo = (beamFrame.IsCrossStaff ? beamFrame.CrossBeamY : beamFrame.MarkFrames[span.End].StemActualY) + levelOffset;
            
            // The id includes the first mark's current beam count, which keeps ids distinct within
            // a chain.
            var line = new LineEngraving(
                Context, $"beams{chain[0].Beams.Count}",
                new ZPoint(xFrom, yFrom), new ZPoint(xTo, yTo),
                EngravingStyle.Beam, chain[span.Start].BeatNumber, chain[span.Start].BeatDuration);
            chain[0].Beams.Add(line);
        }

        private void EngraveKey(KeySignature key, MusicClef clef, float xPos) {
            var accidentals = key.GetAccidentals();
            foreach (var noteName in accidentals) {
                var octave = ClefSigns.GetStaffRootOctave(clef.Sign);
                var letter = NoteProperNames.ToNoteLetter(noteName);
                var rootPlus1 = (ushort) (octave + 1);
                var glyphName = NoteProperNames.IsSingleFlat(noteName)
                    ? GlyphName.AccidentalFlat
                    : GlyphName.AccidentalSharp;
                // An accidental moves up an octave from the clef's root octave when, at that
                // higher octave, it lies fewer steps from the bottom line than this limit. The
                // limit is 8 for flats and 10 for sharps, or 6 and 8 with a bass clef. For
                // example, a treble sharp 9 steps up at root+1 uses root+1.
                var needsHigher = (glyphName == GlyphName.AccidentalFlat)
                    ? (clef.Sign == ClefSign.Bass ? 6 : 8)
                    : (clef.Sign == ClefSign.Bass ? 8 : 10);
                if (Math.Abs(ClefSigns.GetStepsAboveBottomLine(clef.Sign, letter, rootPlus1)) < needsHigher) {
                    octave = rootPlus1;
                }
                // The step's Y plus half the line thickness, minus the glyph's accidental center,
                // puts the glyph's center on the line or space.
                var yPos = Engraver.Outline.GetStepY(ClefSigns.GetStepsAboveBottomLine(clef.Sign, letter, octave))
                           + Options.StaffLineThickness / 2 - Options.GetGlyphAccidentalCenter(glyphName);
                var keyGlyph = new GlyphEngraving(Engraver, glyphName, new ZPoint(xPos, yPos),
                    EngravingStyle.Key, Measure.BeatNumber);
                Glyphs.Add(keyGlyph);
                // Each accidental moves right by one accidental glyph width.
                xPos += Options.GlyphAccidentalSize.Width;
            }
        }

        private void EngraveTime(TimeSignature time, float xPos) {
            var gap = 10 * Options.Scale;
            // The two numbers and a gap of 10 scaled units are centered vertically. With
            // MeasureHeight 400, scale 1 and a number height of 80, the denominator is at 115 and
            // the numerator at 205.
            var yPos = (Options.MeasureHeight - (gap + Options.GlyphNumberSize.Height * 2)) / 2;
            GlyphEngraving.TimeSignature(Engraver, this, time.Denominator, xPos, yPos);
            yPos += gap + Options.GlyphNumberSize.Height;
            GlyphEngraving.TimeSignature(Engraver, this, time.Numerator, xPos, yPos);
        }

        private void EngraveHook(List<MarkEngraving> chain, BeamFrame beamFrame, BeamHookFrame hookFrame) {
            var hook = hookFrame.Hook;
            var i = hook.Index;
            // The hook starts at the stem X of its own mark, relative to the chain's first mark.
            var x = chain[i].Position.X - chain[0].Position.X + beamFrame.StemXOffset(beamFrame.MarkFrames[i]);
            var y = (beamFrame.IsCrossStaff ? beamFrame.CrossBeamY : beamFrame.MarkFrames[i].StemActualY) + (beamFrame.IsStemDown ? 1 : -1) * (hook.Level - 1) * beamFrame.LevelGap;

            // A hook is 80 scaled units long, reaching backward or forward from the stem. Its end
            // Y values follow the slope from the stem point; backward with a slope of 0.1 at scale
            // 1, the far end is 8 units higher in Y value.
            var hookWidth = Options.Scale * 80;
            var startX = (hook.Dir == HookDir.Backward) ? x - hookWidth : x;
            var endX = (hook.Dir == HookDir.Backward) ? x : x + hookWidth;
            var ox = startX - x;
            var hx = endX - x;
            var yFrom = y + hookFrame.Slope * ox;
            var yTo = y + hookFrame.Slope * hx;

            var line = new LineEngraving(
                Context, $"hook{chain[0].Beams.Count}",
                new ZPoint(startX, yFrom), new ZPoint(endX, yTo),
                EngravingStyle.Flag, chain[i].BeatNumber, chain[i].BeatDuration);
            chain[0].Beams.Add(line);
        }
        public void EngraveBeams(BeamFrame beamFrame) {
            // Marks are found by UUID through the engraver, so a chain can hold marks from other
            // measures or staves.
            var chain = beamFrame.MarkFrames.Select(f => Engraver.FindMarkEngraving(f.Uuid)).ToList();
            foreach (var link in chain) {
                // Every mark in the chain gets a stem. In a cross-staff beam each stem keeps its
                // mark's own direction; otherwise all stems follow the beam.
                LineEngraving.Stem(Context, Options, link, beamFrame.StemXOffset(link.MarkFrame), beamFrame.IsCrossStaff ? link.MarkFrame.IsStemDown : beamFrame.IsStemDown, link.MarkFrame.StemActualY);
            }
            // A solo frame draws no beam lines, only flags on its single mark.
            if (beamFrame.IsSolo) {
                // Start with the mark itself and add in the flags, one at a time
                EngraveFlags(chain.First(), beamFrame);
                return;
            }

            // And add in the horizontal line for the beam
            foreach (var hookFrame in beamFrame.HookFrames) {
                EngraveHook(chain, beamFrame, hookFrame);
            }
            foreach (var spanFrame in beamFrame.SpanFrames) {
                EngraveBeamSpan(chain, beamFrame, spanFrame);
            }
        }
        internal void FinalizeEngravings() {
            // Cross-staff beams are left to EngraveCrossStaffBeams, so each beam frame is drawn by
            // exactly one of the two paths.
            foreach (var beamFrame in MeasureFrame.BeamFrames.Where(b => !b.IsCrossStaff)) {
                EngraveBeams(beamFrame);
            }
            foreach (var mark in MarkEngravings) {
                mark.EngraveAnnotations(StaffEngraving);
            }
        }

        internal void EngraveCrossStaffBeams() {
            if (_crossStaffBeamsEngraved) {
                return;
            }
            _crossStaffBeamsEngraved = true;
            foreach (var beamFrame in MeasureFrame.BeamFrames.Where(b => b.IsCrossStaff)) {
                EngraveBeams(beamFrame);
            }
        }

        internal StaffEngraving StaffEngraving { get; }

        /// <summary>
        /// A bar line is drawn only when its endpoints exist, and its style must then be set, since
        /// Value is read directly.
        /// </summary>
        private void EngraveBarLines(string pre, MeasureBarFrame frame) {
            if (frame.LeftLine != null) {
                Lines.Add(new LineEngraving(Context, "left-" + pre, 
                    frame.LeftLine.Item1, frame.LeftLine.Item2, 
                    frame.LeftLineStyle.Value, frame.BeatNumber));
            }
            if (frame.RightLine != null) {
                Lines.Add(new LineEngraving(Context, "right-" + pre, 
                    frame.RightLine.Item1, frame.RightLine.Item2, 
                    frame.RightLineStyle.Value, frame.BeatNumber));
            }
            // Repeat dots sit at RepeatX, one on each side of the measure's middle, half a note
            // height away and centered on their own height.
            if (frame.RepeatX.HasValue) {
                var repeatX = frame.RepeatX.Value;
                var measureY = Options.MeasureHeight / 2;
                var halfNoteY = Options.GlyphNoteSize.Height / 2;
                var halfDotHeight = GlyphNames.GetZSize(GlyphName.NoteDot, Options.Scale).Height / 2;
                Glyphs.Add(new GlyphEngraving(Engraver, GlyphName.NoteDot, new ZPoint(repeatX, measureY - halfNoteY - halfDotHeight), EngravingStyle.MeasureLight, frame.BeatNumber));
                Glyphs.Add(new GlyphEngraving(Engraver, GlyphName.NoteDot, new ZPoint(repeatX, measureY + halfNoteY - halfDotHeight), EngravingStyle.MeasureLight, frame.BeatNumber));
            }
        }
    }

    /// <summary>
    /// Base type that exposes a single graded object.
    /// </summary>
    public abstract class GradedObjectContainer {
        public abstract GradedObject GradedObject { get; }
    }

    /// <summary>
    /// Exposes its Grade as the graded object.
    /// </summary>
    internal class GradedNoteContainer : GradedObjectContainer {
        public GradedNote Grade { get; set; }
        public override GradedObject GradedObject => Grade;
    }
}
