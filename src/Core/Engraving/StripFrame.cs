namespace Veldetro.Core.Engraving {
    using System;
    using System.Collections.Generic;
    using Veldetro.Core.Engraving.Engravings.Concepts;

    /// <summary>
    /// <para>Platform-free geometry for the Follow strip.</para>
    /// <para>This covers where the playhead may stand and how the score is scaled to fit
    /// its band. It also covers where the strip begins beneath the safe area, and checks
    /// of the resulting layout.</para>
    /// </summary>
    public static class StripFrame {
        /// <summary>How far, in pixels, the playhead may stand off the current mark.</summary>
        public const float PlayheadTolerancePixels = 16f;

        /// <summary>The margin a measure keeps before the playhead in the narrow layout.</summary>
        public const float NarrowMarginPixels = 8f;

        /// <summary>The smallest fraction of the full reading size the narrow layout
        /// reduces the score to.</summary>
        public const float NarrowScaleFloor = 0.3f;

        /// <summary>Where the narrow playhead stands, as a fraction of the viewport width
        /// (<see cref="NarrowPlay"/>).</summary>
        public const float NarrowPlayheadShare = 0.6f;

        /// <summary>How far Pause may stand off its corner, in panel units.</summary>
        public const float PauseCornerTolerance = 16f;

        /// <summary>Whether the strip and the playhead are shown. Notation must be on, and the
        /// view must be neither hidden nor in preview, unless it is being reviewed.</summary>
        public static bool ShowsPlayhead(bool hidden, bool preview, bool review, bool notation)
            => (!hidden && (!preview || review)) && notation;

        /// <summary>The scale that fits the score's span <c>bottom</c>..<c>top</c> into the band
        /// <c>bandBottom</c>..<c>bandTop</c>. It is 1 where the span already fits or the band
        /// is empty.</summary>
        public static float PreviewScale(float bottom, float top, float bandBottom, float bandTop) {
            float span = top - bottom, bandSpan = bandTop - bandBottom;
            // The negated comparisons make a NaN span or band give 1 rather than a NaN scale.
            // Example: span 200 in a band of 100 gives 0.5.
            return !(bandSpan > 0f) || !(span > bandSpan) ? 1f : bandSpan / span;
        }

        /// <summary>The offset that brings the span into the band. A span too tall for the band,
        /// or reaching above it, goes to the band's top. A span reaching below the band goes to
        /// its bottom. Otherwise the offset is 0.</summary>
        public static float PreviewShift(float bottom, float top, float bandBottom, float bandTop) {
            // The extra unit lets a span that only just exceeds the band by rounding be aligned by
            // its edges rather than pinned to the top.
            if (top - bottom > bandTop - bandBottom + 1f || top > bandTop)
                return bandTop - top;
            return bottom < bandBottom ? bandBottom - bottom : 0f;
        }

        /// <summary>The screen height covered by a safe area reaching <c>frameTop</c> layout
        /// units down a panel <c>panelHeight</c> units tall. It is null where the sizes cannot
        /// be used.</summary>
        public static float? TopInsetPixels(float screenHeight, float panelHeight, float frameTop) {
            // Null covers zero, negative, NaN and infinite sizes; the positive checks are negated
            // so NaN also fails them.
            if (!(screenHeight > 0f) || !(panelHeight > 0f) || float.IsNaN(frameTop) ||
                float.IsInfinity(screenHeight) || float.IsInfinity(panelHeight) || float.IsInfinity(frameTop))
                return null;
            // A safe area at or above the panel's top covers nothing.
            if (frameTop <= 0f) return 0f;
            // Converts layout units to pixels and caps at the screen. Example: frameTop 50 on a
            // panel 1000 tall and a screen 2000 tall gives 100.
            return Math.Min(screenHeight, frameTop * screenHeight / panelHeight);
        }

        /// <summary>How far the title must come down so that, with <paramref name="margin"/>,
        /// it clears the strip's top plus its free band. It is 0 where the title already
        /// clears it or the inputs cannot be used.</summary>
        public static float TitleClearancePixels(
            float titleBottom, float stripTop, float freeBand, float margin) {
            // A NaN margin still passes through; an infinite title bottom is not rejected here.
            if (float.IsNaN(titleBottom) || float.IsNaN(stripTop) || float.IsNaN(freeBand) ||
                float.IsInfinity(stripTop))
                return 0f;
            // Example: title bottom 120, margin 10, strip top 100, free band 20 gives 10.
            return Math.Max(0f, titleBottom + margin - (stripTop + freeBand));
        }

        /// <summary>Whether a movement is worth making. A difference under half a unit is only
        /// rounding.</summary>
        public static bool Moved(float applied, float wanted) => !(Math.Abs(wanted - applied) < 0.5f);

        /// <summary>The vertical extent of the first row's staff line, lower value first. It is
        /// null where there is no row or the extent is empty.</summary>
        public static (float Bottom, float Top)? StavesBand(ScoreEngraver engraver) {
            var row = engraver.FirstRow;
            if (row == null) return null;
            // Both edges come from the row's line, offset by the row's own position.
            float top = row.Position.Y + row.Line.Position.Y;
            float bottom = row.Position.Y + row.Line.PositionEnd.Y;
            // The line may run either way, so the two edges are ordered here; equal edges give no
            // band.
            if (bottom > top) return (top, bottom);
            if (top > bottom) return (bottom, top);
            return null;
        }

        /// <summary>How far the playhead stands outside the mark's extent. It is 0 where the
        /// playhead is within the mark.</summary>
        public static float PlayheadGap(float lineX, float markLeft, float markRight)
            => lineX < markLeft ? markLeft - lineX :
               lineX > markRight ? lineX - markRight : 0f;

        /// <summary>What is wrong with the playhead against the current mark, and with the
        /// current measure's played marks (<paramref name="played"/>) on screen. It is null
        /// where all holds.</summary>
        public static string PlayheadFinding(
            float lineX, float markLeft, float markRight, float screenWidth,
            IReadOnlyList<(float Left, float Right)> played) {
            // A mark whose right edge lies left of its left edge is treated as not drawn.
            if (float.IsNaN(lineX) || float.IsNaN(markLeft) || float.IsNaN(markRight) ||
                markRight < markLeft) return "the current mark is not drawn";
            float gap = PlayheadGap(lineX, markLeft, markRight);
            if (gap > PlayheadTolerancePixels)
                return $"the playhead is {gap:0}px from the current mark (tolerance {PlayheadTolerancePixels:0}px)";
            // One pixel of slack on each side keeps rounding from reporting a mark off screen.
            if (markLeft < -1f || markRight > screenWidth + 1f)
                return "the current mark is not wholly on screen";
            // Played marks are checked only after the current mark passes, so at most one finding
            // is returned.
            int spilled = 0;
            foreach (var (left, right) in played)
                if (left < -1f || right > screenWidth + 1f) spilled++;
            return spilled == 0 ? null :
                $"{spilled} of the current measure's {played.Count} played mark(s) are not wholly on screen";
        }

        /// <summary>Moves from <paramref name="at"/> toward <paramref name="target"/> by at most
        /// <paramref name="scrubSpeed"/> × <paramref name="seconds"/>. Without a speed it jumps
        /// straight to the target.</summary>
        public static (float X, float Y) Follow(
            (float X, float Y) at, (float X, float Y) target, float seconds, float? scrubSpeed) {
            // A null speed means no easing.
            if (scrubSpeed is not {} speed) return target;
            float dx = target.X - at.X, dy = target.Y - at.Y;
            // The step never overshoots; where the target is within one step it is returned
            // exactly, which also keeps a zero distance out of the division.
            float distance = (float)Math.Sqrt(dx * dx + dy * dy), step = seconds * speed;
            return distance <= step ? target : (at.X + dx * step / distance, at.Y + dy * step / distance);
        }

        /// <summary>The scale at which <paramref name="widestMeasurePixels"/> fits between
        /// <see cref="NarrowMarginPixels"/> and the playhead (<paramref name="lineX"/>). It is
        /// never below <see cref="NarrowScaleFloor"/>, and it is 1 where the measure already
        /// fits.</summary>
        public static float NarrowScale(float lineX, float widestMeasurePixels) {
            // The room is what lies left of the playhead after the margin.
            float room = lineX - NarrowMarginPixels;
            // A measure with no width, or no room at all, leaves the scale at 1 rather than
            // dividing by zero.
            return !(widestMeasurePixels > 0f) || !(room > 0f) || widestMeasurePixels <= room ? 1f
                : Math.Max(NarrowScaleFloor, room / widestMeasurePixels);
        }

        /// <summary>The narrow layout's scale and playhead position. The playhead starts at
        /// <see cref="NarrowPlayheadShare"/> of the width, and at least at
        /// <paramref name="lineX"/>. It is pulled back to where the widest measure ends, and
        /// then moved, or the score scaled, so the current measure keeps its margin on screen.
        /// → (scale, x).</summary>
        public static (float Scale, float X) NarrowPlay(
            float screenWidth, float lineX, float widestMeasurePixels, float currentMeasurePixels = 0f) {
            // Example: width 1000 and lineX 400 put the playhead at 600.
            float x = Math.Max(lineX, screenWidth * NarrowPlayheadShare);
            float scale = NarrowScale(x, widestMeasurePixels);
            // The literal 8 matches NarrowMarginPixels.
            float widest = 8f + widestMeasurePixels * scale;
            // The playhead is pulled back toward the end of the widest measure but never left of
            // lineX or right of x.
            float drawn = Math.Min(x, Math.Max(lineX, widest));
            if (widest <= x || 8f + currentMeasurePixels * scale <= drawn) return (scale, drawn);
            // The current measure does not fit before the playhead: move the playhead toward the
            // window's edge and, where that is not enough, reduce the scale so the measure fits.
            drawn = Math.Min(Math.Max(drawn, screenWidth - NarrowMarginPixels), 8f + currentMeasurePixels * scale);
            // Reached only when the current measure is wider than what fits, so its width is
            // positive here.
            return (Math.Min(scale, (drawn - 8f) / currentMeasurePixels), drawn);
        }

        /// <summary>Where a sheet system's top stands. Where <paramref name="previousTop"/> lies
        /// past <paramref name="top"/>, <paramref name="titleY"/> moves by that distance. It
        /// moves no further than <paramref name="keysY"/> plus the system's height, and never
        /// past <paramref name="titleY"/>. Otherwise the result is <paramref name="titleY"/>.</summary>
        public static float SheetSystemTop(float titleY, float keysY, float? previousTop, float top, float bottom) {
            // Without a previous top, or with one not above this top, the title position stands.
            if (previousTop is not {} wanted || !(wanted > top)) return titleY;
            // Example: titleY 500, previousTop 120, top 100 gives titled 480.
            float titled = titleY - (wanted - top), scaled = keysY + (top - bottom);
            return Math.Min(titleY, Math.Max(titled, scaled));
        }

        /// <summary>What is wrong with Pause and the toolbar against the keys. Pause may reach
        /// under the keys' top or stand out of its corner. Toolbar buttons may reach under the
        /// keys or overlap Pause. <paramref name="pause"/> and each of <paramref name="toolbar"/>
        /// are panel-space rectangles (left, top, right, bottom). It is null where all
        /// holds.</summary>
        public static string ControlsFinding(
            float panelWidth, float keysTop, (float Left, float Top, float Right, float Bottom) pause,
            IReadOnlyList<(float Left, float Top, float Right, float Bottom)> toolbar) {
            // One unit of slack keeps rounding from reporting an overlap.
            if (pause.Bottom > keysTop + 1f)
                return $"Pause reaches {pause.Bottom - keysTop:0} units under the keys' top";
            // Pause must sit within the tolerance of both the right edge and the keys' top.
            if (panelWidth - pause.Right > PauseCornerTolerance || keysTop - pause.Bottom > PauseCornerTolerance)
                return $"Pause is not in its corner: {panelWidth - pause.Right:0} units from the right edge " +
                    $"and {keysTop - pause.Bottom:0} above the keys";
            int below = 0, overlapping = 0;
            foreach (var button in toolbar) {
                if (button.Bottom > keysTop + 1f) below++;
                // The overlap test shrinks Pause by one unit on every side, so buttons that only
                // touch its edge are not counted.
                if (button.Left < pause.Right - 1f && button.Right > pause.Left + 1f &&
                    button.Top < pause.Bottom - 1f && button.Bottom > pause.Top + 1f) overlapping++;
            }
            // Buttons under the keys are reported before overlaps, even where both occur.
            if (below > 0) return $"{below} toolbar button(s) reach under the keys' top";
            return overlapping == 0 ? null : $"{overlapping} toolbar button(s) overlap Pause";
        }
    }
}
