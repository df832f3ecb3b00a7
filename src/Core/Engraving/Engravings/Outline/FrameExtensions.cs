using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Engraving.Engravings.Outline;

public static class FrameRectExtensions
{
    /// <summary>
    /// Moves overlapping rects apart, up by default or down when below is set, and returns the
    /// largest upward shift from a rect's starting Y; a downward shift is never counted. Fewer than
    /// two rects returns 0.
    /// </summary>
    public static float ResolveOverlaps<TF>(this List<TF> rects, float padding = 0, bool below = false)
        where TF : class, IFrameRect
    {
        if (rects.Count <= 1)
        {
            return 0;
        }

        var baseline = float.MaxValue;
        var originalY = new List<float>();
        for (var i = 0; i < rects.Count; i++)
        {
            originalY.Add(rects[i].Rect.Y);
            // A baseline rect at Y 0 keeps its place and does not affect the shared baseline.
            if (rects[i].IsBaseline && rects[i].Rect.Y != 0)
            {
                rects[i].Rect = rects[i].Rect.WithY(rects[i].Baseline - rects[i].BaselineStep);
                baseline = Math.Min(baseline, rects[i].Baseline);
            }
        }

        // Process in ascending-X order so each rect is compared against existing rects *to its
        // left* in one sweep (ties by original index preserve the prior relative order).
        var order = Enumerable.Range(0, rects.Count)
            .OrderBy(i => rects[i].Rect.X)
            .ThenBy(i => i)
            .ToList();

        var renderedIdxs = new List<int>();
        var overlap = 0f;
        foreach (var idx in order)
        {
            var curX = rects[idx].Rect.X;
            // Pop placed rects whose right edge no longer reaches into this rect's horizontal
            // band — they can't overlap with anything we're about to compare against.
            renderedIdxs.RemoveAll(j => rects[j].Rect.Right <= curX);

            if (rects[idx].IsBaseline)
            {
                // Every baseline rect lines up on the smallest Baseline seen; if none qualified,
                // baseline rects keep their place.
                if (baseline != float.MaxValue)
                {
                    rects[idx].Rect.Y = baseline - rects[idx].BaselineStep;
                }
                renderedIdxs.Add(idx);
                continue;
            }

            var replace = true;
            // Example: with 3 placed rects, at most 8 passes are made before the rect is left
            // where it is.
            int iterationsLeft = renderedIdxs.Count * 2 + 2;
            while (replace)
            {
                replace = false;
                var curY = rects[idx].Rect.Y;
                var newY = curY;

                foreach (var rIdx in renderedIdxs)
                {
                    if (rects[idx].Rect.OverlapsWith(rects[rIdx].Rect))
                    {
                        // Baseline rects always push the rect upward, even in below mode.
                        if (below && !rects[rIdx].IsBaseline)
                        {
                            newY = Math.Min(newY, rects[rIdx].Rect.Y - padding - rects[idx].Rect.Height);
                        }
                        else
                        {
                            newY = Math.Max(newY, rects[rIdx].Rect.Top + padding);
                        }
                    }
                }

                if (newY != curY)
                {
                    rects[idx].Rect.Y = newY;
                    // Example: a rect starting at Y 10 that ends at Y 25 records an overlap of 15.
                    overlap = Math.Max(overlap, newY - originalY[idx]);
                    replace = true;
                }

                if (!replace)
                {
                    break;
                }

                // Bound the number of passes so a rect that keeps moving cannot loop forever.
                if (--iterationsLeft <= 0)
                {
                    break;
                }
            }

            renderedIdxs.Add(idx);
        }

        return overlap;
    }
}
