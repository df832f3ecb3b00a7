/*
 * Turns one span frame of a score into shapes: pedal marks, words, metronome marks, dynamics and
 * hairpins, octave lines, ties, slurs, slides, glissandi, lyrics, tuplets and jumps or voltas. The
 * constructor copies timing, staff, id and position from the frame. It then picks a style and
 * dispatches on the span's runtime type to one Engrave method. Each Engrave method appends to the
 * four shape lists in local coordinates and returns the size it drew. ToShapeGroup later hands all
 * four lists to the parent group, and the small Add helpers append a shape and return its size.
 */
namespace Veldetro.Core.Engraving.Engravings.Concepts;

using System;
using System.Collections.Generic;
using System.Linq;
using Serilog;
using IZ.Core.Contexts;
using IZ.Core.Utils.Drawing;
using Songs.Scores.Segmentation;
using Songs.Scores.Spans;
using Songs.Scores.Notations;
using Engravings.Outline;
using Engravings.Shapes;
using Engravings.Utils;
using Veldetro.Core.Songs.Scores.Spans;
using Anchor = Veldetro.Core.Engraving.Engravings.Anchor;

internal class SpanEngraving : ConceptEngraving {

    /// <summary>
    /// Starts as Span and is replaced in the constructor for each known span kind; measure, harmony
    /// and unrecognised spans keep Span.
    /// </summary>
    EngravingStyle _style = EngravingStyle.Span;
    public override EngravingStyle Style => _style;

    public override ZSize Size { get; }
    public override uint? StaffIdx { get; }
    protected override string ChildId { get; }

    /// <summary>
    /// Width of the frame rectangle. Hairpins, pedal lines, dashes, octave hooks, voltas and tuplet
    /// brackets extend to this x, and the final Size is never narrower than it.
    /// </summary>
    float _beatWidth;

    public List<GlyphEngraving> Glyphs { get; } = new();
    public List<TextEngraving> Text { get; } = new();
    public List<LineEngraving> Lines { get; } = new();
    public List<PathEngraving> Paths { get; } = new();

    readonly ScoreEngraver _engraver;
    EngravingOptions Options => _engraver.Options;
    readonly SpanFrame _spanFrame;
    public override ushort? Voice => _spanFrame.Span.Voice;

    /// <summary>
    /// Appends glyphs, then text, then lines, then paths after whatever the base group already
    /// holds.
    /// </summary>
    internal override ShapeGroup ToShapeGroup(ShapeGroup parent) {
        return base.ToShapeGroup(parent)
            .WithShapes(Glyphs)
            .WithShapes(Text)
            .WithShapes(Lines)
            .WithShapes(Paths);
    }

    /// <summary>
    /// All drawing happens here. The shape lists are filled before Size is computed, so Size
    /// depends on what the chosen Engrave method returned.
    /// </summary>
    public SpanEngraving(ScoreEngraver engraver, StaffEngraving staff, SpanFrame spanFrame) {
        _engraver = engraver;
        ConstrainOnset = false;
        _spanFrame = spanFrame;
        BeatNumber = spanFrame.Span.BeatNumber;
        BeatDuration = spanFrame.Span.BeatDuration;
        Context = engraver.Context;
        StaffIdx = staff.StaffIdx;
        ChildId = spanFrame.Span.Id.ToString();
        _beatWidth = spanFrame.Rect.Width;
        // Position must be set before the dispatch below, because EngraveTieSlur adjusts
        // Position.Y relative to this value.
        Position = spanFrame.Rect.Position;

        var spanSize = new ZSize(0, 0);
        if (spanFrame.Span is PedalSpan pedal) {
            _style = EngravingStyle.Pedal;
            // With the Line flag the pedal is drawn as a bracket line across the frame; otherwise
            // it is a single press or release glyph.
            spanSize = pedal.Flags.HasFlag(SpanFlag.Line) ? EngravePedalLine(pedal) : EngravePedalPoint(pedal);
        }
        else if (spanFrame.Span is WordsSpan words) {
            _style = words.Flags.HasFlag(SpanFlag.Heading) ? EngravingStyle.Subheading : EngravingStyle.Words;
            spanSize = EngraveWords(words);
        }
        else if (spanFrame.Span is DynamicsSpan dynamics) {
            _style = EngravingStyle.Dynamics;
            // With DynamicSymbol.None no glyphs are drawn and spanSize stays zero, so a hairpin
            // then starts at x 0.
            if (dynamics.Dynamics != DynamicSymbol.None) {
                spanSize = EngraveDynamics(dynamics);
            }
            if (dynamics.IsHairpin) {
                // spanSize holds the width of any dynamic mark here, so the hairpin starts after it.
                spanSize = EngraveHairpin(dynamics, spanSize.Width);
            }
        }
        else if (spanFrame.Span is OctaveSpan octave) {
            _style = EngravingStyle.Dynamics;
            spanSize = EngraveOctave(octave);
        }
        else if (spanFrame.Span is SlipSpan slip) {
            _style = EngravingStyle.Slip;
            // Vector from the start point to the stop point; the slip shapes are drawn from the
            // local origin towards it, e.g. start (10,40) and stop (90,30) give delta (80,-10).
            var delta = new ZPoint(
                _spanFrame.StopPoint.X - _spanFrame.StartPoint.X,
                _spanFrame.StopPoint.Y - _spanFrame.StartPoint.Y);
            if (slip.Slip == SlipType.Tie || slip.Slip == SlipType.Slur) {
                spanSize = EngraveTieSlur(slip, delta);
            }
            else if (slip.Slip == SlipType.Slide) {
                spanSize = EngraveSlide(slip, delta);
            }
            else if (slip.Slip == SlipType.Glissando) {
                spanSize = EngraveGlissando(slip, delta);
            }
            else {
                // An unknown slip type draws nothing, so Size falls back to the frame width with
                // zero height.
                ZContexts.Warning(Log, "[SLIP] unknown type {t}", slip.Slip);
            }
        }
        else if (spanFrame.Span is LyricSpan lyrics) {
            _style = EngravingStyle.Lyrics;
            // With HideLyrics set the span keeps the Lyrics style but draws nothing.
            if (!engraver.Options.Flags.HasFlag(EngravingFlags.HideLyrics)) {
                spanSize = EngraveLyrics(lyrics);
            }
        }
        else if (spanFrame.Span is TupletSpan tuplet) {
            _style = EngravingStyle.Tuplet;
            spanSize = EngraveTuplet(tuplet);
        }
        else if (spanFrame.Span is JumpSpan jump) {
            _style = EngravingStyle.Jump;
            spanSize = EngraveJump(jump);
        }
        else {
            // Measure and harmony spans draw nothing and are skipped without a warning; any other
            // unmatched span type is logged.
            if (spanFrame.Span is not MeasureSpan && spanFrame.Span is not HarmonySpan) {
                ZContexts.Warning(Log, "[SPAN] unknown: {t}", spanFrame.Span);
            }
        }
        // Final size is at least the frame width; every engraving branch sets spanSize, whose
        // height is kept.
        Size = new ZSize(Math.Max(_beatWidth, spanSize.Width), spanSize.Height);
    }

    /// <summary>
    /// The glissando path is built entirely by PathEngraving from delta, and its size is returned.
    /// </summary>
    ZSize EngraveGlissando(SlipSpan _, ZPoint delta) => AddPath(PathEngraving.Glissando(
        Context, delta, Options, BeatNumber));

    /// <summary>
    /// A slide is one straight line from the origin to delta.
    /// </summary>
    ZSize EngraveSlide(SlipSpan _, ZPoint delta) => AddLine(new LineEngraving(
        Context, "slide", new ZPoint(0, 0), delta, Style, BeatNumber, BeatDuration));

    ZSize EngraveTieSlur(SlipSpan _, ZPoint delta) {
        var slurPath = PathEngraving.TieSlur(
            Context, delta, _spanFrame.IsOnTop, Options, BeatNumber, _spanFrame.MinArch);
        Paths.Add(slurPath);

        // we're always too low after path cut-off, so restore bottom space
        var topPt = slurPath.Path.GetContours().First().First();
        // Shifts the engraving up by the distance between the path's bounds top and its first
        // contour point. For example, bounds Y 2 and first point Y 5 lower Position.Y by 3. First
        // throws if the path has no contour or no point.
        Position.Y -= topPt.Y - slurPath.Path.Bounds.Y;
        return slurPath.Size;
    }

    /// <summary>
    /// Order of choice: an Ending becomes a volta, then a glyph if the jump type maps to one, then
    /// display text if ShouldEngraveText allows it; otherwise the span has zero size.
    /// </summary>
    ZSize EngraveJump(JumpSpan jump) {
        if (jump.JumpType == JumpType.Ending) {
            return EngraveVolta(jump);
        }
        var glyphName = jump.JumpType.ToGlyphName();
        if (glyphName != null) {
            return AddGlyph(new GlyphEngraving(_engraver, glyphName.Value,
                new ZPoint(0, 0), Style, BeatNumber, BeatDuration));
        }
        if (jump.ShouldEngraveText) {
            return AddText(new TextEngraving(_engraver, jump.DisplayText, new ZPoint(0, 0),
                _spanFrame.Rect.Size, Style,
                _spanFrame.FontFace, _spanFrame.FontSize,
                Anchor.Bottom | Anchor.Left, BeatNumber));
        }
        return new ZSize(0, 0);
    }

    /// <summary>
    /// The bracket line runs at y = frame height from one note-head width left of the origin to the
    /// frame width. Its hooks are 1.5 staff-line thicknesses long. Width is beatWidth plus the note
    /// width, e.g. 200 + 10 = 210.
    /// </summary>
    ZSize EngraveVolta(JumpSpan ending) {
        var lineThickness = Options.StaffLineHeight;
        var textTop = _spanFrame.Rect.Height;
        var bracketHeight = lineThickness * 1.5f;
        var bracketStart = -Options.GlyphNoteSize.Width;
        var bracketEnd = _beatWidth;

        // The start hook and the label belong only to the first frame of the ending, so a bracket
        // continued on a new system shows neither.
        if (!_spanFrame.IsContinuation) {
            Lines.Add(new LineEngraving(
                Context, "voltaStart",
                new ZPoint(bracketStart, textTop - bracketHeight),
                new ZPoint(bracketStart, textTop), EngravingStyle.Dynamics, BeatNumber, BeatDuration));
        }
        Lines.Add(new LineEngraving(
            Context, "voltaLine",
            new ZPoint(bracketStart, textTop),
            new ZPoint(bracketEnd, textTop),
            EngravingStyle.Dynamics, BeatNumber, BeatDuration));

        // The closing hook is left off when the ending carries on to the next system or is flagged
        // Discontinue, leaving the bracket open on the right.
        if (!_spanFrame.ContinuesOnNextSystem && !ending.Flags.HasFlag(SpanFlag.Discontinue)) {
            Lines.Add(new LineEngraving(
                Context, "voltaEnd",
                new ZPoint(bracketEnd, textTop),
                new ZPoint(bracketEnd, textTop - bracketHeight),
                EngravingStyle.Dynamics, BeatNumber, BeatDuration));
        }

        if (!_spanFrame.IsContinuation) {
            var fontSize = Options.WordsFontSize;
            var fontFace = EngravingFontFace.Bold;
            // The label is measured so it can be placed with its extent ending 0.3 line thickness
            // from the bracket line, inset 0.4 thickness from the start hook.
            var textHeight = Options.GetFontMetrics(fontFace).MeasureText(ending.DisplayText, fontSize).Height;
            AddText(new TextEngraving(
                _engraver, ending.DisplayText,
                new ZPoint(bracketStart + lineThickness * 0.4f, textTop - lineThickness * 0.3f - textHeight),
                Style, fontFace, fontSize, Anchor.Bottom | Anchor.Left, BeatNumber, BeatDuration));
        }
        return new ZSize(bracketEnd - bracketStart, textTop);
    }

    /// <summary>
    /// Places text at the running width and returns the widened size, so repeated calls lay out
    /// "3", ":" and "2" left to right with the tallest height kept.
    /// </summary>
    ZSize EngraveTupletNumber(string num, ZSize size) {
        var tupletNum1 = new TextEngraving(_engraver, num,
            new ZPoint(size.Width, 0), Style,
            EngravingFontFace.Bold | EngravingFontFace.Italic, Options.TupletHeight,
            Anchor.Bottom | Anchor.Left, BeatNumber, BeatDuration);
        AddText(tupletNum1);
        return new ZSize(size.Width + tupletNum1.Size.Width,
            Math.Max(size.Height, tupletNum1.Size.Height));
    }

    ZSize EngraveOctave(OctaveSpan octave) {
        var above = _spanFrame.IsOnTop;
        // An absolute OctaveSize of 15 or more gives "15m", otherwise "8v", followed by "a" above
        // or "b" below; e.g. -15 below gives "15mb". Continuation frames wrap the result, as
        // "(8va)".
        var octaveStr = $"{(Math.Abs(octave.OctaveSize) >= 15 ? "15m" : "8v")}{(above ? "a" : "b")}";
        if (_spanFrame.IsContinuation) {
            octaveStr = $"({octaveStr})";
        }
        // The descent of the string at tuplet height becomes the text's y offset.
        var textBottom = Options.GetFontMetrics(EngravingFontFace.Italic).MeasureDescent(octaveStr, Options.TupletHeight);
        var octaveNum = new TextEngraving(_engraver, octaveStr,
            new ZPoint(0, textBottom), Style, EngravingFontFace.Italic, Options.TupletHeight,
            Anchor.Bottom | Anchor.Left, BeatNumber, BeatDuration);
        AddText(octaveNum);

        var lineThickness = Options.StaffLineHeight;
        var textCenter = octaveNum.Size.Height * 0.5f;
        var dashThickness = lineThickness * 0.5f;
        var dashGap = lineThickness * 0.35f;
        var dashStart = octaveNum.Size.Width + dashGap;
        // Dashes are 0.5 line thickness long with 0.35 gaps, and the last one is clipped at the
        // frame edge. With thickness 2, text width 20 and beatWidth 24, the dashes are 20.7–21.7
        // and 22.4–23.4, then 24.1 stops the loop.
        for (int i = 0; dashStart < _beatWidth; i++) {
            var dashEnd = Math.Min(dashStart + dashThickness, _beatWidth);
            Lines.Add(new LineEngraving(Context, $"octaveDash{i}", new ZPoint(dashStart, textCenter),
                new ZPoint(dashEnd, textCenter), Style, BeatNumber, BeatDuration));
            dashStart += dashThickness + dashGap;
        }
        // The end hook is drawn only when the line does not continue to the next system and the
        // frame is wider than the text. It goes 0.75 thickness up (negative y) when above and down
        // when below.
        if (!_spanFrame.ContinuesOnNextSystem && _beatWidth > octaveNum.Size.Width) {
            Lines.Add(new LineEngraving(Context, "octaveHook", new ZPoint(_beatWidth, textCenter),
                new ZPoint(_beatWidth, textCenter + (above ? -1 : 1) * lineThickness * 0.75f),
                Style, BeatNumber, BeatDuration));
        }

        return new ZSize(Math.Max(_beatWidth, octaveNum.Size.Width), octaveNum.Size.Height);
    }

    ZSize EngraveTuplet(TupletSpan tuplet) {
        var tupletSize = new ZSize(0, 0);
        // Both the normal and the actual parts are required; if either is missing, nothing is
        // drawn and the size is zero.
        if (tuplet.Normal == null || tuplet.Actual == null) {
            ZContexts.Warning(Log, "[TUPLET] missing normal/actual");
            return tupletSize;
        }

        var showNumber = tuplet.Flags.GetShowNumber();
        var showType = tuplet.Flags.GetShowType();

        if (showNumber.HasFlag(ShowTuplet.Actual)) {
            tupletSize = EngraveTupletNumber($"{tuplet.Actual.Number}", tupletSize);
        }
        // The colon appears whenever the normal part is shown as a number or a type, but the
        // normal number itself appears only when it is shown as a number; showing both numbers
        // gives "3", ":", "2".
        if (showNumber.HasFlag(ShowTuplet.Normal) ||
            showType.HasFlag(ShowTuplet.Normal)) {
            tupletSize = EngraveTupletNumber(":", tupletSize);
            if (showNumber.HasFlag(ShowTuplet.Normal)) {
                tupletSize = EngraveTupletNumber($"{tuplet.Normal.Number}", tupletSize);
            }
        }

        // Centres the drawn numbers by shifting every text and glyph in the lists by half the
        // spare width; e.g. beatWidth 40 and numbers 16 wide give an offset of 12.
        var offsetX = (_beatWidth - tupletSize.Width) / 2;
        foreach (var text in Text) {
            text.Position.X += offsetX;
        }
        foreach (var glyph in Glyphs) {
            glyph.Position.X += offsetX;
        }

        if (tuplet.Flags.HasFlag(SpanFlag.Bracket)) {
            // The bracket hooks point downward in local y when the frame is not on top.
            tupletSize = AddBracket(tupletSize, !_spanFrame.IsOnTop);
        }

        // The reported size is always the frame width by TupletHeight, whatever the numbers
        // measured.
        return new ZSize(_beatWidth, Options.TupletHeight);
    }

    ZSize EngraveLyrics(LyricSpan lyrics) {
        if (string.IsNullOrWhiteSpace(lyrics.DisplayText)) {
            return new ZSize(0, 0);
        }

        var textSize = AddText(new TextEngraving(_engraver, lyrics.DisplayText,
            new ZPoint(0, 0), Style, _spanFrame.FontFace, _spanFrame.FontSize,
            Anchor.Bottom | Anchor.Left, BeatNumber, BeatDuration));

        // The hyphen sits at 0.28 of the font size. Its length is half the hyphen gap, capped at
        // 0.35 of the font size, and it is centred in the gap. With font 10 and gap 6 it is 3
        // long, from text width + 1.5 to + 4.5, and is drawn only because 6 > 3.
        var extenderHeight = _spanFrame.FontSize * 0.28f;
        var extenderThick = Math.Min(_spanFrame.HyphenGap * 0.5f, _spanFrame.FontSize * 0.35f);
        if (_spanFrame.HyphenGap > _spanFrame.FontSize * 0.3f && extenderThick > 0) {
            var extenderStart = textSize.Width + (_spanFrame.HyphenGap - extenderThick) / 2;
            var extenderEnd = extenderStart + extenderThick;
            Lines.Add(new LineEngraving(Context, "hyphen",
                new ZPoint(extenderStart, extenderHeight),
                new ZPoint(extenderEnd, extenderHeight), EngravingStyle.Stem, BeatNumber, BeatDuration));
        }

        // The extender line is drawn only when ElisionDist exceeds 0.3 of the font size, and it
        // starts 0.1 of the font size after the text.
        var elisionMinLength = _spanFrame.FontSize * 0.1f;
        if (_spanFrame.ElisionDist > elisionMinLength * 3) {
            var elisionEnd = textSize.Width + _spanFrame.ElisionDist;

            var xEnd = _spanFrame.Rect.X + elisionEnd;
            var xMax = Options.PageSize.Width - Options.PageMargins * 2;
            // Clips the line to the page width minus twice the margin. For example, rect x 500,
            // text 20 and distance 100 give xEnd 620 against xMax 600, so elisionEnd drops from
            // 120 to 100.
            if (xEnd > xMax) {
                ZContexts.Information(Options.Log, "[MAXX} {end} {max}", xEnd, xMax);
                elisionEnd -= (xEnd - xMax);
            }

            Lines.Add(new LineEngraving(Context, "elision",
                new ZPoint(textSize.Width + elisionMinLength, 0),
                new ZPoint(elisionEnd, 0), EngravingStyle.Stem, BeatNumber, BeatDuration));
            // The returned width grows to cover the extender line.
            textSize.Width = elisionEnd;
        }

        return textSize;
    }

    ZSize EngraveWords(ScorePartSpan words) {
        if (string.IsNullOrWhiteSpace(words.DisplayText)) {
            return new ZSize(0, 0);
        }
        // A metronome mark draws a scaled quarter-note glyph, a stem and "= bpm" text, and reports
        // the frame rectangle size instead of the measured shapes.
        if (_spanFrame.MetronomeBpm is int bpm) {
            var metronomeScale = _spanFrame.MetronomeScale;
            var noteSize = Options.GlyphNoteSize.Width * metronomeScale;
            var noteSizeH = Options.GlyphNoteSize.Height * metronomeScale;

            Glyphs.Add(new GlyphEngraving(_engraver, GlyphName.NoteQuarter,
                new ZPoint(0, 0), Style, BeatNumber) { Fit = new ZSize(noteSize, noteSizeH) });

            // The stem sits on the note's right edge, inset by half its thickness, and runs 2.5
            // scaled staff-line heights from the note's vertical middle.
            var stemX = noteSize - Options.StemLineThickness / 2;
            var stemHeight = Options.StaffLineHeight * 2.5f * metronomeScale;
            Lines.Add(new LineEngraving(Context, "metronomeStem",
                new ZPoint(stemX, noteSizeH / 2), new ZPoint(stemX, noteSizeH / 2 + stemHeight),
                EngravingStyle.Stem, BeatNumber));

            AddText(new TextEngraving(_engraver, $"= {bpm}",
                new ZPoint(noteSize + _spanFrame.FontSize * 0.3f, _spanFrame.TextDescent),
                Style, _spanFrame.FontFace, _spanFrame.FontSize,
                Anchor.Bottom | Anchor.Left, BeatNumber, BeatDuration));

            return _spanFrame.Rect.Size;
        }

        bool isDashed = words.Flags.HasFlag(SpanFlag.Dashed);
        if (!isDashed) {
            return AddText(new TextEngraving(_engraver, words.DisplayText, new ZPoint(0, _spanFrame.TextDescent),
                Style, _spanFrame.FontFace, _spanFrame.FontSize, Anchor.Bottom | Anchor.Left, BeatNumber, BeatDuration));
        }

        // Continuation frames draw no text, so the dashes start near the left edge and lineY falls
        // back to the frame height.
        var lineThickness = Options.StaffLineHeight;
        var wordsWidth = 0f;
        var lineY = _spanFrame.Rect.Height;
        if (!_spanFrame.IsContinuation) {
            var textEngraving = new TextEngraving(_engraver, words.DisplayText,
                new ZPoint(0, _spanFrame.TextDescent), Style, _spanFrame.FontFace, _spanFrame.FontSize,
                Anchor.Bottom | Anchor.Left, BeatNumber, BeatDuration);
            AddText(textEngraving);
            wordsWidth = textEngraving.Size.Width;
            lineY = textEngraving.Size.Height;
        }

        // Dashes lie at 40% of the text or frame height, each half a line thickness long with an
        // equal gap, and the last is clipped at the frame width.
        var dashY = lineY * 0.4f;
        var dashThickness = lineThickness * 0.5f;
        var dashGap = lineThickness * 0.5f;
        var dashStart = wordsWidth + dashGap;

        while (dashStart < _beatWidth) {
            var dashEnd = Math.Min(dashStart + dashThickness, _beatWidth);
            Lines.Add(new LineEngraving(Context, $"wordsDash{dashStart:0}", new ZPoint(dashStart, dashY),
                new ZPoint(dashEnd, dashY), EngravingStyle.Dynamics, BeatNumber, BeatDuration));
            dashStart += dashThickness + dashGap;
        }

        return new ZSize(Math.Max(_beatWidth, wordsWidth), lineY);
    }

    ZSize EngraveDynamics(DynamicsSpan dynamics) {
        var size = new ZSize(0, 0);
        // Glyphs are laid left to right, each pulled back by DynamicsOverlap and centred in
        // DynamicsHeight. Width is the sum of the widths minus one overlap per glyph; the height
        // stays zero.
        foreach (var glyph in dynamics.Dynamics.ToGlyphNames()) {
            var engraving = new GlyphEngraving(_engraver, glyph,
                new ZPoint(size.Width, 0), Style, BeatNumber);
            engraving.Position.Y = (Options.DynamicsHeight - engraving.Size.Height) / 2;
            Glyphs.Add(engraving);
            size.Width += engraving.Size.Width - Options.DynamicsOverlap;
        }
        return size;
    }

    ZSize EngraveHairpin(DynamicsSpan hairpin, float x) {
        var size = new ZSize(_beatWidth, Options.DynamicsHeight);

        // The opening is 1.1 staff-line heights capped at DynamicsHeight. Half of it is the offset
        // of each line from the centre.
        var volume = Math.Min(Options.StaffLineHeight * 1.1f, Options.DynamicsHeight);

        // crescendo is open right, decrescendo is closed right
        var lengthen = _beatWidth - x;
        var isDecrescendo = hairpin.Flags.HasFlag(SpanFlag.Down);

        var centerY = size.Height / 2;

        var radius = volume / 2;
        // A crescendo starts closed, or half open on a continuation frame, and ends at the full
        // opening; a decrescendo is the mirror image. For example, radius 4 on an unbroken
        // crescendo gives lines meeting at x and spreading to ±4 at their end.
        var startDelta = isDecrescendo ? radius
            : _spanFrame.IsContinuation ? radius / 2 : 0;
        var endDelta = !isDecrescendo ? radius
            : _spanFrame.ContinuesOnNextSystem ? radius / 2 : 0;

        // Both lines end at x equal to beatWidth minus the start x.
        Lines.Add(new LineEngraving(
            Context, "hairpin1",
            new ZPoint(x, centerY + startDelta),
            new ZPoint(lengthen, centerY + endDelta),
            Style, BeatNumber, BeatDuration));
        Lines.Add(new LineEngraving(
            Context, "hairpin2",
            new ZPoint(x, centerY - startDelta),
            new ZPoint(lengthen, centerY - endDelta),
            Style, BeatNumber, BeatDuration));

        return size;
    }

    ZSize EngravePedalLine(PedalSpan pedal) {
        var lineWidth = Options.PedalLineHeight;
        var glyphX = 0f;

        // The pedal glyph is drawn when the Symbol flag is set or on the first frame of a press,
        // and the continuing line then begins after it.
        if (pedal.Flags.HasFlag(SpanFlag.Symbol) || (pedal.Flags.HasFlag(SpanFlag.Start)
             && !_spanFrame.IsContinuation)) {
            var pedalGlyph = new GlyphEngraving(_engraver, GlyphName.Pedal,
                new ZPoint(0, 0), Style, BeatNumber);
            Glyphs.Add(pedalGlyph);
            glyphX += pedalGlyph.Size.Width;
        }

        if (pedal.Flags.HasFlag(SpanFlag.Start)) {
            Lines.Add(new LineEngraving(Context, "pedalStart",
                new ZPoint(0, lineWidth), new ZPoint(0, 0), Style, BeatNumber));
        }

        // A change draws a notch of two segments one pedal-line height wide, and the continuing
        // line then starts after the notch instead of after any glyph.
        if (pedal.Flags.HasFlag(SpanFlag.Change)) {
            Lines.Add(new LineEngraving(Context, "pedalChange1",
                new ZPoint(0, lineWidth), new ZPoint(lineWidth / 2, lineWidth), Style, BeatNumber));
            Lines.Add(new LineEngraving(Context, "pedalChange2",
                new ZPoint(lineWidth / 2, lineWidth), new ZPoint(lineWidth, 0), Style, BeatNumber));
            glyphX = lineWidth;
        }

        Lines.Add(new LineEngraving(Context, "pedalContinue",
            new ZPoint(glyphX, 0), new ZPoint(_beatWidth, 0), Style, BeatNumber, BeatDuration));

        // The release tick stands at the frame's right edge and is timed at the end of the span.
        if (pedal.Flags.HasFlag(SpanFlag.Stop)) {
            Lines.Add(new LineEngraving(Context, "pedalStop",
                new ZPoint(_beatWidth, lineWidth), new ZPoint(_beatWidth, 0), Style, BeatNumber + BeatDuration));
        }
        return new ZSize(_beatWidth, lineWidth);
    }

    ZSize EngravePedalPoint(PedalSpan pedal) {
        // A press takes precedence over a release; a span with neither flag draws nothing and has
        // zero size.
        if (pedal.Flags.HasFlag(SpanFlag.Start)) {
            return AddGlyph(new GlyphEngraving(_engraver, GlyphName.Pedal,
                new ZPoint(0, 0), Style, BeatNumber));
        }
        else if (pedal.Flags.HasFlag(SpanFlag.Stop)) {
            return AddGlyph(new GlyphEngraving(_engraver, GlyphName.PedalUp,
                new ZPoint(0, 0), Style, BeatNumber));
        }
        return new ZSize(0, 0);
    }

    ZSize AddText(TextEngraving g) {
        Text.Add(g);
        return g.Size;
    }

    ZSize AddGlyph(GlyphEngraving g) {
        Glyphs.Add(g);
        return g.Size;
    }

    ZSize AddLine(LineEngraving l) {
        Lines.Add(l);
        return l.Size;
    }

    ZSize AddPath(PathEngraving p) {
        Paths.Add(p);
        return p.Size;
    }

    /// <summary>
    /// Draws end hooks from topY to the middle, plus horizontal arms towards the centre. The arms
    /// leave room for the numbers plus gapX on each side; e.g. width 100, numbers 20 and gap 10
    /// give arms 0–30 and 100–70.
    /// </summary>
    ZSize AddBracket(ZSize centerSize, bool below) {
        var offsetX = 0;
        var size = new ZSize(_beatWidth - offsetX, centerSize.Height);
        var midY = size.Height / 2;
        var topY = below ? size.Height : 0;
        var gapX = 10 * Options.Scale;

        Lines.Add(new LineEngraving(Context, "b1", new ZPoint(0, topY), new ZPoint(0, midY), Style, BeatNumber, BeatDuration));
        Lines.Add(new LineEngraving(Context, "b2", new ZPoint(0, midY), new ZPoint((size.Width - centerSize.Width) / 2 - gapX, midY), Style, BeatNumber, BeatDuration));
        Lines.Add(new LineEngraving(Context, "b3", new ZPoint(size.Width, topY), new ZPoint(size.Width, midY), Style, BeatNumber, BeatDuration));
        Lines.Add(new LineEngraving(Context, "b4", new ZPoint(size.Width, midY), new ZPoint((size.Width + centerSize.Width) / 2 + gapX, midY), Style, BeatNumber, BeatDuration));
        return new ZSize(_beatWidth, size.Height);
    }
}
