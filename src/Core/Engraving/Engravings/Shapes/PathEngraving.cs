using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Engraving.Engravings.Shapes
{
    /// <summary>
    /// A filled vector path (glissando waves, ties, slurs and staff brackets).
    /// </summary>
    internal class PathEngraving : ShapeEngraving
    {
        private ZPath _path;

        /// <summary>
        /// The path is created lazily on first access, so Size and the builders never see null.
        /// </summary>
        public ZPath Path => _path ??= new ZPath();

        public override EngravingStyle Style => EngravingStyle;
        public EngravingStyle EngravingStyle { get; set; }

        public override ZSize Size => new ZSize(
            Path.Bounds.Width,
            Path.Bounds.Height
        );

        public PathEngraving(IZContext context, ZPoint pos, EngravingStyle style, long beat, long dur)
        {
            Context = context;
            Position = pos;
            EngravingStyle = style;
            BeatNumber = beat;
            BeatDuration = dur;
        }

        public static PathEngraving Glissando(IZContext context, ZPoint targetPoint, EngravingOptions opts, long beat)
        {
            // Standard sizing and metrics mapping
            var scale = opts.Scale;
            // The band thickness is 20 × scale and the wave amplitude is a tenth of a notehead
            // width. Both come from the options so they scale with the score.
            var lineThickness = 20f * scale;
            var waveAmplitude = opts.GlyphNoteSize.Width / 10f;
            var glyphWidth = opts.GlyphNoteSize.Width;

            // Calculate target vector distance and angle
            var dx = targetPoint.X;
            // The target is relative to the origin (0,0), so dx and dy are the whole span.
            var dy = targetPoint.Y;
            var lengthSq = dx * dx + dy * dy;
            var length = MathF.Sqrt(lengthSq);

            var engraving = new PathEngraving(context, new ZPoint(0f, 0f), EngravingStyle.Slip, beat, 0);
            var path = engraving.Path;

            // Fallback for microscopic or zero-length distance vectors
            if (length < 0.0001f)
                return engraving;

            // Calculate normalized directional unit coordinates aligned along the slope
            var tx = dx / length;
            var ty = dy / length;

            // Normalized perpendicular normal vectors spanning the thickness width
            var nx = -ty;
            var ny = tx;

            // Number of wave arches along the line, clamped between 2 and 30
            var numArches = Math.Clamp(length / glyphWidth, 2f, 30f);
            // Omega is chosen so that t running from 0 to 1 covers numArches full sine periods.
            var omega = 2f * MathF.PI * numArches;
            // Each arch gets 12 samples, with at least 24 in total. Segments is therefore always
            // 24 or more, so segments − 1 is never zero.
            var segments = Math.Max((int)(numArches * 12f), 24);

            // Half-thickness offset along the normalized normal vector to stack upper/lower boundaries

            var halfThickness = lineThickness / 2f;

            var topPoints = new List<ZPoint>(segments);
            var bottomPoints = new List<ZPoint>(segments);

            for (var i = 0; i < segments; i++)
            {
                // t reaches exactly 1 on the last sample, so the wave ends on the target point.
                var t = (float)i / (segments - 1);
                var s = MathF.Sin(omega * t);

                // Parametric coordinate calculation along the straight line base path
                var px = t * dx + s * waveAmplitude * nx;
                // The sine offset is applied along the normal, so the wave follows the slope of
                // the line at any angle.
                var py = t * dy + s * waveAmplitude * ny;

                // The top and bottom edges are the wave centreline pushed half the thickness each
                // way along the normal.
                topPoints.Add(new ZPoint(px + nx * halfThickness, py + ny * halfThickness));
                bottomPoints.Add(new ZPoint(px - nx * halfThickness, py - ny * halfThickness));
            }

            path.MoveTo(topPoints[0].X, topPoints[0].Y);
            for (var i = 1; i < topPoints.Count; i++)
            {
                path.LineTo(topPoints[i].X, topPoints[i].Y);
            }

            // Trace the reverse bottom boundary line to complete the closed polygon
            for (var i = bottomPoints.Count - 1; i >= 0; i--)
            {
                path.LineTo(bottomPoints[i].X, bottomPoints[i].Y);
            }

            // Going forward along the top and back along the bottom makes one closed band with no
            // self-crossing at the ends.
            path.Close();

            return engraving;
        }

        /// <summary>Editorial cap on slip/tie camber so very long spans don't bloom into ovals.</summary>
        public const float MaxArchSpaces = 2.2f;

        /// <summary>
        /// Camber height (perpendicular bulge) of a tie / slur arc, in pixels. Grows with the
        /// span but is capped at <see cref="MaxArchSpaces"/> × space. <paramref name="minHeight"/>
        /// sets a lower bound on the result.
        /// </summary>
        public static float TieSlurHeight(float len, float space, float minHeight = 0f)
        {
            // The camber is 0.35 space plus 6% of the length, held between 0.35 and 2.2 spaces and
            // then raised to minHeight. Example: space 10, len 100 gives 3.5 + 6 = 9.5. minHeight
            // can push the result past the 2.2-space cap.
            return Math.Max(Math.Clamp(0.35f * space + 0.06f * len, 0.35f * space,
                                       MaxArchSpaces * space), minHeight);
        }

        /// <summary>
        /// Apex thickness of a tie / slur arc, in pixels: between 0.16 and 0.22 of a space,
        /// growing with the span, and never thicker than <paramref name="max"/>.
        /// </summary>
        public static float TieSlurThickness(float len, float space, float max = float.MaxValue)
        {
            // Example: space 10, len 3 gives 1.6 + 0.03 = 1.63. From a length of 6 spaces it stays
            // at 2.2. The cap from max is applied last.
            return Math.Min(Math.Clamp(0.16f * space + 0.01f * len, 0.16f * space, 0.22f * space), max);
        }

        /// <summary>
        /// Builds a closed tie or slur arc from the engraving origin to <paramref name="lastPos"/>
        /// (pixel space), bowing up when <paramref name="isAbove"/> is set and down otherwise.
        /// </summary>
        public static PathEngraving TieSlur(IZContext context, ZPoint lastPos, bool isAbove, EngravingOptions opts,
                                            long beat, float minHeight = 0f)
        {
            // Geometry is local to `key`.
            var key = new ZPoint(0f, 0f);
            var engraving = new PathEngraving(context, key, EngravingStyle.Slip, beat, 0);

            var d = lastPos.X - key.X;
            var e = lastPos.Y - key.Y;
            var len = MathF.Sqrt(d * d + e * e);

            // Every distance below scales with the staff line space.
            var space = opts.StaffLineHeight;

            var height = TieSlurHeight(len, space, minHeight);
            // The thickness is capped at 60% of the camber, so short, flat arcs do not fill in
            // solid.
            var thickness = TieSlurThickness(len, space, height * 0.6f);

            // Terminal point half-width.
            var epsilon = Math.Min(0.07f * space, thickness * 0.5f);

            // Above arcs start at the top; below arcs are shifted down so the arc stays in positive space.
            var sign = isAbove ? 1f : -1f;
            // A below arc is started lower by |e| + height + thickness, so its lowest point stays
            // at Y ≥ 0.
            var startY = isAbove ? 0f : Math.Abs(e) + height + thickness;
            var endY = startY + e;

            // For a near-zero span, a single degenerate point is emitted and the unit vectors,
            // which would divide by zero, are skipped.
            if (len < 0.001f)
            {
                engraving.Path.MoveTo(0, startY);
                engraving.Path.LineTo(0, startY);

                return engraving;
            }

            // Unit vectors along the chord and its perpendicular normal.
            var ux = d / len;
            var uy = e / len;
            var nx = -uy;
            var ny = ux;

            // At maps a fraction along the chord and a perpendicular offset into path space,
            // measured from the start point. It reads nx and ny when it is called, so the flip
            // below still applies to it.
            ZPoint At(float along, float offset)
            {
                return new ZPoint(ux * along * len + nx * offset, startY + uy * along * len + ny * offset);
            }

            // Orient the normal toward the side the arc bows to.
            if (ny * sign < 0f)
            {
                nx = -nx;
                ny = -ny;
            }

            // The division by 0.75 undoes the 3/4 peak of a cubic whose two control points share
            // an offset, so the curve's apex lands at the requested height.
            var midOffset = (height - epsilon / 4f) / 0.75f;
            var peakOffset = (height - thickness) / 0.75f;
            // Short arcs (under 4 spaces) put their control points further in, at 0.30, to get a
            // rounder shape. Longer ones use 0.22, which gives flatter shoulders.
            var pol = len < 4f * space ? 0.30f : 0.22f;
            var tangentT = pol + 0.03f;

            var bottomStart = At(0f, epsilon);
            var bottomEnd = At(1f, epsilon);
            var bottomC1 = At(pol, midOffset);
            var bottomC2 = At(1f - pol, midOffset);
            var topCtl1 = At(1f - tangentT, peakOffset);
            // The top curve's controls are listed in reverse order because this edge is traced
            // back from the end to the start.
            var topCtl2 = At(tangentT, peakOffset);

            engraving.Path.MoveTo(0, startY);
            engraving.Path.LineTo(bottomStart.X, bottomStart.Y);

            // Each curve is flattened into 30 subsegments.
            engraving.Path.CubicTo(bottomC1.X, bottomC1.Y, bottomC2.X, bottomC2.Y, bottomEnd.X, bottomEnd.Y, 30);
            // This closes the blunt end at the chord's end point before the return curve is drawn.
            engraving.Path.LineTo(d, endY);
            engraving.Path.CubicTo(topCtl1.X, topCtl1.Y, topCtl2.X, topCtl2.Y, 0, startY, 30);
            engraving.Path.Close();

            return engraving;
        }

        public static PathEngraving SquareBracket(IZContext context, float height, long beat)
        {
            // These are the top-left coordinates of the source outline. Subtracting them moves the
            // bracket's corner to (0,0).
            const float ox = 568.90295f;
            const float oy = 13.349566f;

            // The source outline's vertical extent maps onto height. Example: a height of 189.6
            // gives s ≈ 2.
            var s = height / 94.806335f;

            // Translates the source outline coordinates to the origin and scales them to the height
            float TX(float x) => (x - ox) * s;
            float TY(float y) => (y - oy) * s;

            // Bracket key.
            var key = new ZPoint(0, 0);
            var engraving = new PathEngraving(context, key, EngravingStyle.Bracket, beat, 0);
            var path = engraving.Path;

            // The lower hook is drawn as a closed contour of its own.
            path.MoveTo(TX(569.01355f), TY(103.93724f));
            path.CubicTo(TX(569.01355f), TY(103.93724f), TX(576.9929f), TY(105.26642f), TX(577.6618f), TY(108.15590f), 30);
            path.CubicTo(TX(577.6618f), TY(108.15590f), TX(577.6141f), TY(107.86696f), TX(577.9485f), TY(107.69359f), 30);
            path.CubicTo(TX(578.28296f), TY(107.52023f), TX(573.45715f), TY(100.70102f), TX(571.7848f), TY(100.98997f), 30);
            path.LineTo(TX(571.7848f), TY(100.2387f));
            path.LineTo(TX(569.01355f), TY(100.2387f));
            path.LineTo(TX(569.01355f), TY(103.93724f));
            path.Close();

            // MARK: Hook at the other end
            path.MoveTo(TX(568.9894f), TY(17.996634f));
            path.CubicTo(TX(568.9894f), TY(17.996634f), TX(576.5391f), TY(16.53247f), TX(577.172f), TY(13.349566f), 30);
            path.CubicTo(TX(577.172f), TY(13.349566f), TX(577.1268f), TY(13.66785f), TX(577.44324f), TY(13.858827f), 30);
            path.CubicTo(TX(577.7597f), TY(14.049794f), TX(573.1937f), TY(21.561491f), TX(571.61145f), TY(21.243196f), 30);
            path.LineTo(TX(571.61145f), TY(22.070753f));
            path.LineTo(TX(568.9894f), TY(22.070753f));
            path.LineTo(TX(568.9894f), TY(17.996634f));
            path.Close();

            // MARK: Vertical bar `|`
            const float gapWidth = 3.0f;
            const float centerX = 570.40295f;
            var yA = 20.32039f;
            var yB = 100.22346f;
            var x1 = centerX - gapWidth / 2;
            var x2 = centerX + gapWidth / 2;
            // Ordering the two Y values keeps the rectangle's winding the same whichever of yA and
            // yB is larger.
            var yTop = MathF.Min(yA, yB);
            var yBottom = MathF.Max(yA, yB);

            path.MoveTo(TX(x1), TY(yTop));
            path.LineTo(TX(x2), TY(yTop));
            path.LineTo(TX(x2), TY(yBottom));
            path.LineTo(TX(x1), TY(yBottom));
            path.Close();

            return engraving;
        }

        public static PathEngraving CurlyBracket(IZContext context, float height, long beat)
        {
            float dx, dy;
            // The source outline is 166 units tall. X is scaled at half the Y factor to make the
            // brace narrower.
            var sy = height / 166;
            var sx = sy * 0.5f;
            // A negative xf mirrors the brace horizontally.
            var xf = -1f;
            var pts = new List<ZPoint>();

            void P(float x, float y)
            {
                // These points are collected only to find the minima. Each P call must match a
                // point used in the path below, or the offset will be wrong.
                pts.Add(new ZPoint(xf * sx * x, sy * y));
            }

            P(19.8f, 25.8f);
            P(19.8f, 11.2f);
            P(15.6f, 2.2f);
            P(0, 0.4f);
            P(0.4f, 0);
            P(23, 0.4f);
            P(29.2f, 7.2f);
            P(29.2f, 29);
            P(29.2f, 59.2f);
            P(29.2f, 72.6f);
            P(30.6f, 79);
            P(45.2f, 82.6f);
            P(45.2f, 83);
            P(30.8f, 86.6f);
            P(29.2f, 93);
            P(29.2f, 106.2f);
            P(29.2f, 138.4f);
            P(29.2f, 159.4f);
            P(21.4f, 165.4f);
            P(0.4f, 166);
            P(0, 165.601f);
            P(16, 163.201f);
            P(19.8f, 155.201f);
            P(19.8f, 140);
            P(19.8f, 107.8f);
            P(19.8f, 94.2f);
            P(21.6f, 86.4f);
            P(36.6f, 83);
            P(36.6f, 82.6f);
            P(21.4f, 79);
            P(19.8f, 70.6f);
            P(19.8f, 57);

            // The scaled and mirrored points are shifted by their minima so the shape starts at the origin.
            var minX = pts.Min(p => p.X);
            var minY = pts.Min(p => p.Y);

            float TX(float x) => xf * sx * x + dx;

            float TY(float y) => sy * y + dy;

            // dx and dy are assigned after TX and TY are declared, but before they are first
            // called. The local functions read the current values.
            dx = -minX;
            dy = -minY;

            var beatKey = new ZPoint(0, 0);
            var engraving = new PathEngraving(context, beatKey, EngravingStyle.Bracket, beat, 0);
            var path = engraving.Path;

            path.MoveTo(TX(19.8f), TY(25.8f));
            path.CubicTo(TX(19.8f), TY(11.2f), TX(15.6f), TY(2.2f), TX(0), TY(0.4f), 30);
            path.LineTo(TX(0.4f), TY(0));
            path.CubicTo(TX(23), TY(0.4f), TX(29.2f), TY(7.2f), TX(29.2f), TY(29), 30);
            path.LineTo(TX(29.2f), TY(59.2f));
            path.CubicTo(TX(29.2f), TY(72.6f), TX(30.6f), TY(79), TX(45.2f), TY(82.6f), 30);
            path.LineTo(TX(45.2f), TY(83));
            path.CubicTo(TX(30.8f), TY(86.6f), TX(29.2f), TY(93), TX(29.2f), TY(106.2f), 30);
            path.LineTo(TX(29.2f), TY(138.4f));
            path.CubicTo(TX(29.2f), TY(159.4f), TX(21.4f), TY(165.4f), TX(0.4f), TY(166), 30);
            path.LineTo(TX(0), TY(165.601f));
            path.CubicTo(TX(16), TY(163.201f), TX(19.8f), TY(155.201f), TX(19.8f), TY(140), 30);
            path.LineTo(TX(19.8f), TY(107.8f));
            path.CubicTo(TX(19.8f), TY(94.2f), TX(21.6f), TY(86.4f), TX(36.6f), TY(83), 30);
            path.LineTo(TX(36.6f), TY(82.6f));
            path.CubicTo(TX(21.4f), TY(79), TX(19.8f), TY(70.6f), TX(19.8f), TY(57), 30);
            // The shape is a single closed contour of alternating curves and short joining lines.
            path.Close();

            return engraving;
        }
    }
}
