namespace Veldetro.Core.Engraving {
    using System;
    using System.Collections.Generic;
    using Veldetro.Core.Engraving.Engravings;
    using Veldetro.Core.Time;

    /// <summary>
    /// <para>Splits the score into pages for the strip. Each page holds as many whole
    /// measures as fit the viewport's width. A measure wider than the viewport gets a page
    /// of its own. The first page starts at x 0.</para>
    /// </summary>
    public static class StripPager {
        /// <summary>The pages, first to last, in the score's x coordinates. The list is empty
        /// where the engraver holds no measure or <paramref name="viewportWidth"/> is not
        /// positive.</summary>
        public static List<StripWindow> Windows(ScoreEngraver engraver, float viewportWidth) {
            var windows = new List<StripWindow>();
            var measures = engraver.Outline.MeasureSlices;
            if (measures.Count == 0 || viewportWidth <= 0f) return windows;

            // Measure positions are relative to the first row
            float origin = engraver.FirstRow?.Position.X ?? 0f;
            // A measure's right edge: the next slice's left, its own for the last
            float Right(int m) => origin +
                (m + 1 < measures.Count ? measures[m + 1].Position.X :
                 measures[m].Position.X + measures[m].Size.Width);

            // Where each text's ink ends, keyed by its beat
            var inkRight = engraver.TextInkRights();

            int m0 = 0;
            while (m0 < measures.Count) {
                // The first page is pinned to 0 so anything drawn before the first measure is on
                // it.
                float left = m0 == 0 ? 0f : origin + measures[m0].Position.X;
                // One whole measure at least, then as many as the window holds
                int m = m0;
                while (m + 1 < measures.Count && Right(m + 1) - left <= viewportWidth) m++;
                // The last page ends at the last measure's end beat; the others end where the next
                // page begins, so pages share no beat.
                long start = measures[m0].BeatNumber,
                    end = m + 1 < measures.Count ? measures[m + 1].BeatNumber :
                        measures[m].BeatNumber + measures[m].BeatDuration;
                float right = Right(m);
                // A page reaches as far as any text it holds
                foreach (var (beat, ink) in inkRight)
                    if (beat >= start && beat < end) right = Math.Max(right, ink);
                windows.Add(new StripWindow(windows.Count, start, end, left, right));
                // Every measure belongs to exactly one page.
                m0 = m + 1;
            }
            return windows;
        }
        /// <summary>The index of the page that holds a beat. A beat past every page gives the
        /// last page. It is -1 where there are no pages.</summary>
        public static int PageOf(IReadOnlyList<StripWindow> windows, long beat) {
            if (windows.Count == 0) return -1;
            int index = 0;
            while (index + 1 < windows.Count && beat >= windows[index].BeatEnd) index++;
            return index;
        }
    }

    /// <summary>
    /// <para>Wraps an engraver and counts the shapes it issues and the shapes counted as
    /// drawn, in total and per page.</para>
    /// </summary>
    public sealed class StripShapeCounter : IEngraver {
        private readonly IEngraver _inner;
        private readonly Func<IEngraved, bool> _drawn;

        /// <summary>The shapes issued.</summary>
        public int Issued { get; private set; }
        /// <summary>The distinct shapes counted as drawn.</summary>
        public int Drawn { get; private set; }

        /// <summary>Issued, per page container opened.</summary>
        public List<int> IssuedByPage { get; } = new List<int>();
        /// <summary>Drawn, per page container opened.</summary>
        public List<int> DrawnByPage { get; } = new List<int>();

        // The shapes already counted as drawn
        private readonly HashSet<IEngraved> _renderers = new HashSet<IEngraved>();

        /// <summary>Counts what <paramref name="inner"/> engraves. <paramref name="drawn"/> decides
        /// whether a shape counts as drawn; without it, any non-null shape does.</summary>
        public StripShapeCounter(IEngraver inner, Func<IEngraved, bool> drawn = null) {
            _inner = inner;
            _drawn = drawn;
        }

        /// <summary>Clears all counts.</summary>
        public void Reset() {
            Issued = 0;
            Drawn = 0;
            IssuedByPage.Clear();
            DrawnByPage.Clear();
            _renderers.Clear();
        }

        private T Count<T>(T engraved) where T : class, IEngraved {
            Issued++;
            // A null shape counts as issued, but drawn only if the predicate says so. A shape
            // already in the set is counted once however often it is issued.
            bool newlyDrawn = (_drawn?.Invoke(engraved) ?? engraved != null) &&
                (engraved == null || _renderers.Add(engraved));
            if (newlyDrawn) Drawn++;
            // Shapes issued before any page container count only in the totals.
            if (IssuedByPage.Count > 0) {
                IssuedByPage[IssuedByPage.Count - 1]++;
                if (newlyDrawn) DrawnByPage[DrawnByPage.Count - 1]++;
            }
            return engraved;
        }

        public void Prepare(bool debug) => _inner?.Prepare(debug);
        public IEngravedContainer EngraveContainer(
            EngravingStyle style, string uuid, IZ.Core.Utils.Drawing.ZPoint pos,
            IZ.Core.Utils.Drawing.ZSize size, IConstrainedBeatSpan range, IEngravedContainer existing,
            IEngravedContainer parentContainer,
            Veldetro.Core.Grading.Graded.GradedObject grade) {
            // A page container starts a new per-page count
            if (style == EngravingStyle.Page) {
                IssuedByPage.Add(0);
                DrawnByPage.Add(0);
            }
            // Without an inner engraver a container is still returned, so callers always receive
            // one.
            return _inner?.EngraveContainer(style, uuid, pos, size, range, existing, parentContainer, grade)
                ?? existing ?? new CountedContainer();
        }
        public IEngravedGlyph EngraveGlyph(EngraverOptions opts, GlyphName glyphName) =>
            Count(_inner?.EngraveGlyph(opts, glyphName));
        public IEngravedLine EngraveLine(EngraverOptions opts) => Count(_inner?.EngraveLine(opts));
        public IEngravedPath EngravePath(EngraverOptions opts, IZ.Core.Utils.Drawing.ZPath path) =>
            Count(_inner?.EngravePath(opts, path));
        public IEngravedText EngraveText(EngraverOptions opts, string text) =>
            Count(_inner?.EngraveText(opts, text));
        public void CloseContainer(IEngravedContainer container, bool done) => _inner?.CloseContainer(container, done);
        public void FinishEngraving() => _inner?.FinishEngraving();
        public void Dispose() { }

        /// <summary>A container for when there is no inner engraver to create one.</summary>
        private sealed class CountedContainer : IEngravedContainer { }
    }

    /// <summary>
    /// One page: the beats it covers and its horizontal extent in the score's coordinates.
    /// The first page starts at the strip's left.
    /// </summary>
    public sealed class StripWindow {
        public int PageIndex { get; }
        public long BeatStart { get; }
        public long BeatEnd { get; }
        public float XStart { get; }
        public float XEnd { get; }

        public StripWindow(int pageIndex, long beatStart, long beatEnd, float xStart, float xEnd) {
            PageIndex = pageIndex;
            BeatStart = beatStart;
            BeatEnd = beatEnd;
            XStart = xStart;
            XEnd = xEnd;
        }

        /// <summary>The beats the page covers.</summary>
        public BeatRange BeatRange => new BeatRange(BeatStart, BeatEnd);

        public override string ToString() =>
            $"page {PageIndex + 1} beats {BeatStart}–{BeatEnd} x {XStart:0}–{XEnd:0}";
    }

    /// <summary>
    /// <para>A system's position: the x of its measure and the vertical extent of its staves
    /// and of its whole band.</para>
    /// </summary>
    public readonly struct SystemPosition {
        public int System { get; }
        /// <summary>The measure's left edge in score space.</summary>
        public float X { get; }
        /// <summary>The system's staff bottom in score space.</summary>
        public float StavesBottom { get; }
        /// <summary>The system's staff top in score space.</summary>
        public float StavesTop { get; }
        /// <summary>The bottom of the system's whole band.</summary>
        public float Bottom { get; }
        public float Top { get; }
        public SystemPosition(int system, float x, float stavesBottom, float stavesTop, float bottom, float top) {
            this.System = system;
            X = x;
            StavesBottom = stavesBottom;
            StavesTop = stavesTop;
            Bottom = bottom;
            Top = top;
        }

        public override string ToString() => $"system {this.System} x={X:0} staves {StavesBottom:0}..{StavesTop:0}";
    }
}
