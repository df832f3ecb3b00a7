/*
 * Rasterize pads the path bounds by half the stroke width plus a margin of one unit, and picks a
 * density of at most 1 so that the longer side fits MaxTextureSide cells. It then fills the
 * contours scanline by scanline and, for a positive stroke width, adds a round-ended band around
 * every segment. Cell (ix, iy) samples the local point OriginX + (ix + 0.5) / Density, OriginY +
 * (iy + 0.5) / Density, and Ink is stored row by row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Engraving.Engravings.Shapes
{
    // Rasterizes a ZPath's contours into a binary ink coverage mask.
    public static class PathRaster
    {
        /// <summary>Largest texture edge; bigger paths are scaled down to fit.</summary>
        public const int MaxTextureSide = 4096;

        /// <summary>
        /// Rasterizes each closed contour of <paramref name="path"/> into a binary ink
        /// grid: coverage (non-zero winding rule) of its filled region, with the contours
        /// additionally stroked by <paramref name="strokeWidth" />.
        /// </summary>
        public static Grid Rasterize(ZPath path, float strokeWidth)
        {
            var contours = path.GetContours().Select(c => c.ToList()).Where(c => c.Count > 0).ToList();
            var half = Math.Max(0f, strokeWidth) / 2f;
            const float margin = 1f;
            var w = path.Bounds.Width + 2 * (half + margin);
            var h = path.Bounds.Height + 2 * (half + margin);
            // For example, w = 8192 and h = 100 give scale 0.5 and a 4096 × 50 grid. Small paths
            // keep scale 1, one cell per unit, and the Max(1, …) calls keep an empty path at least
            // one cell wide.
            var scale = Math.Min(1f, MaxTextureSide / Math.Max(1f, Math.Max(w, h)));
            var grid = new Grid
            {
                Width = Math.Max(1, (int)Math.Ceiling((double)(w * scale))),
                Height = Math.Max(1, (int)Math.Ceiling((double)(h * scale))),
                OriginX = path.Bounds.X - (half + margin),
                OriginY = path.Bounds.Y - (half + margin),
                Density = scale
            };
            grid.Ink = new bool[grid.Width * grid.Height];
            Fill(grid, contours);
            if (half > 0)
            {
                Stroke(grid, contours, half);
            }

            return grid;
        }

        private static void Fill(Grid g, List<List<ZPoint>> contours)
        {
            var xings = new List<(float x, int dir)>();
            for (var iy = 0; iy < g.Height; iy++)
            {
                var y = g.OriginY + (iy + 0.5f) / g.Density;
                xings.Clear();
                foreach (var c in contours)
                {
                    for (var k = 0; k < c.Count; k++)
                    {
                        var a = c[k];
                        var b = c[(k + 1) % c.Count];
                        // Horizontal edges never cross a scanline at a single x, so they add no
                        // crossing.
                        if (a.Y == b.Y)
                        {
                            continue;
                        }

                        var up = a.Y < b.Y;
                        var y0 = up ? a.Y : b.Y;
                        var y1 = up ? b.Y : a.Y;
                        // The half-open range [y0, y1) makes a vertex shared by two edges count
                        // once, not twice.
                        if (y < y0 || y >= y1)
                        {
                            continue;
                        }

                        // The crossing x is interpolated along the edge. Its direction is +1 for
                        // edges whose Y increases from a to b and -1 otherwise.
                        xings.Add((a.X + (y - a.Y) / (b.Y - a.Y) * (b.X - a.X), up ? 1 : -1));
                    }
                }

                if (xings.Count < 2)
                {
                    continue;
                }

                xings.Sort((p, q) => p.x.CompareTo(q.x));
                var winding = 0;
                for (var k = 0; k < xings.Count - 1; k++)
                {
                    // The running winding after crossing k decides the span up to crossing k + 1:
                    // it is inked when the sum is non-zero, which also fills overlapping
                    // same-direction contours.
                    winding += xings[k].dir;
                    if (winding == 0)
                    {
                        continue;
                    }

                    // Only cells whose centers lie between the two crossings are inked, clamped to
                    // the grid. With origin 0 and density 1, crossings at 2.3 and 5.6 give cells 2
                    // to 5, whose centers are 2.5 to 5.5.
                    var x0 = Math.Max(0, (int)Math.Ceiling((xings[k].x - g.OriginX) * g.Density - 0.5f));
                    var x1 = Math.Min(g.Width - 1,
                                      (int)Math.Floor((xings[k + 1].x - g.OriginX) * g.Density - 0.5f));
                    for (var ix = x0; ix <= x1; ix++)
                    {
                        g.Ink[iy * g.Width + ix] = true;
                    }
                }
            }
        }

        private static void Stroke(Grid g, List<List<ZPoint>> contours, float half)
        {
            foreach (var c in contours)
            {
                // A closed contour of n points (n ≥ 3) has n segments, including the closing edge.
                // Two points give one segment, and a single point is stroked as a dot.
                var n = c.Count <= 2 ? 1 : c.Count;
                for (var k = 0; k < n; k++)
                {
                    var a = c[k];
                    var b = c[(k + 1) % c.Count];
                    StrokeSegment(g, a, b, half);
                }
            }
        }

        private static void StrokeSegment(Grid g, ZPoint a, ZPoint b, float half)
        {
            float minX = Math.Min(a.X, b.X) - half, maxX = Math.Max(a.X, b.X) + half;
            float minY = Math.Min(a.Y, b.Y) - half, maxY = Math.Max(a.Y, b.Y) + half;
            // Only the segment's bounding box, grown by half and clamped to the grid, is scanned.
            var x0 = Math.Max(0, (int)Math.Floor((minX - g.OriginX) * g.Density));
            var x1 = Math.Min(g.Width - 1, (int)Math.Ceiling((maxX - g.OriginX) * g.Density));
            var y0 = Math.Max(0, (int)Math.Floor((minY - g.OriginY) * g.Density));
            var y1 = Math.Min(g.Height - 1, (int)Math.Ceiling((maxY - g.OriginY) * g.Density));
            var dx = b.X - a.X;
            var dy = b.Y - a.Y;
            var len2 = dx * dx + dy * dy;
            // The stroke is at least half a grid cell wide so thin lines stay visible.
            var effective = Math.Max(half, 0.5f / g.Density);
            var rr = effective * effective;
            for (var iy = y0; iy <= y1; iy++)
            {
                var py = g.OriginY + (iy + 0.5f) / g.Density;
                for (var ix = x0; ix <= x1; ix++)
                {
                    var px = g.OriginX + (ix + 0.5f) / g.Density;
                    // t projects the cell center onto the segment, clamped to its ends, so the
                    // ends are rounded. A zero-length segment uses t = 0 and stamps a disk around
                    // a.
                    var t = len2 <= 0
                                ? 0
                                : Math.Max(0f, Math.Min(1f, ((px - a.X) * dx + (py - a.Y) * dy) / len2));
                    float qx = px - (a.X + t * dx), qy = py - (a.Y + t * dy);
                    // A cell is inked when its center lies within the effective radius of the
                    // nearest point on the segment.
                    if (qx * qx + qy * qy <= rr)
                    {
                        g.Ink[iy * g.Width + ix] = true;
                    }
                }
            }
        }

        /// <summary>A binary ink grid mapped onto the contours' local coordinate space.</summary>
        public sealed class Grid
        {
            public bool this[int x, int y] => Ink[y * Width + x];

            public int Width { get; internal set; }

            public int Height { get; internal set; }

            // Local coordinate origin of the grid's top-left corner.
            public float OriginX { get; internal set; }

            public float OriginY { get; internal set; }

            /// <summary>
            /// Cells per local unit; Rasterize never sets it above 1.
            /// </summary>
            public float Density { get; internal set; }

            public bool[] Ink { get; internal set; } = Array.Empty<bool>();
        }
    }
}
