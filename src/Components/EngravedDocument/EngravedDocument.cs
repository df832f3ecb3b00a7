using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UIElements;

namespace Components.EngravedDocument
{
    /// <summary>
    /// Score display that stacks engraved page textures in a vertical scroll view
    /// and can highlight note heads on a page.
    /// </summary>
    public class EngravedDocument : VisualElement
    {
        /// <summary>
        /// The scroll padding and page margins use PageGap, which ContentHeight relies on.
        /// </summary>
        public EngravedDocument()
        {
            name = "engravedDocument";
            style.flexGrow = 1f;
            style.backgroundColor = new Color(0.85f, 0.85f, 0.85f);

            _scroll.style.flexGrow = 1f;
            _scroll.contentContainer.style.paddingTop = PageGap;
            _scroll.contentContainer.style.paddingBottom = PageGap;
            Add(_scroll);
        }

        public const float PageGap = 24f;

        // Content height: the content container's PageGap padding top and bottom, plus
        // each page's height and the PageGap margin under it.
        public static float ContentHeight(float pageWidth, IEnumerable<float> aspects)
        {
            // For example width 500 with aspects 1.4 and 1.4: 48 + (700 + 24) * 2 = 1496.
            var height = PageGap * 2;
            foreach (var aspect in aspects) height += pageWidth * aspect + PageGap;
            return height;
        }

        private readonly ScrollView _scroll = new ScrollView(ScrollViewMode.Vertical);
        private readonly List<Image> _pages = new();
        private readonly List<VisualElement> _highlights = new();
        private readonly List<float> _aspects = new();

        public int PageCount => _pages.Count;

        public bool FitsPages { get; set; }

        // Each page fills the document width at its own aspect, so the scroll view
        // holds every page top to bottom.
        public void SetPages(IEnumerable<Texture> pages)
        {
            _scroll.Clear();
            _pages.Clear();
            _aspects.Clear();
            _highlights.Clear();
            foreach (var texture in pages)
            {
                // The page's height follows its laid-out width; with FitsPages the
                // document's own height is set to fit all pages.
                var page = new Image
                {
                    image = texture,
                    scaleMode = ScaleMode.ScaleToFit,
                    name = "documentPage" + _pages.Count,
                };
                page.style.marginLeft = page.style.marginRight = PageGap;
                page.style.marginBottom = PageGap;
                page.style.backgroundColor = Color.white;
                // Width is clamped to 1 to avoid dividing by zero for an empty texture.
                var aspect = (float)texture.height / Mathf.Max(1, texture.width);
                _aspects.Add(aspect);
                // Height tracks width: a page 600 wide with aspect 1.5 becomes 900 tall.
                page.RegisterCallback<GeometryChangedEvent>(e =>
                {
                    var w = e.newRect.width;
                    var targetHeight = w * aspect;

                    // The 0.5 tolerance stops setting the height from retriggering this callback
                    // in a layout loop.
                    if (Mathf.Abs(page.resolvedStyle.height - targetHeight) > 0.5f)
                        page.style.height = targetHeight;

                    if (FitsPages)
                    {
                        // Uses this page's width for all pages, assuming they share one width; the
                        // extra 1 avoids rounding into a scrollbar.
                        var height = ContentHeight(e.newRect.width, _aspects) + 1f;
                        if (Mathf.Abs(resolvedStyle.height - height) > 0.5f) style.height = height;
                    }
                });
                _pages.Add(page);
                _scroll.Add(page);
            }
        }

        // One yellow rounded box per note head over the given page; stale highlights
        // clear first.
        public void Highlight(int pageIndex, IEnumerable<Rect> noteHeads)
        {
            foreach (var highlight in _highlights) highlight.RemoveFromHierarchy();
            _highlights.Clear();
            // An out-of-range page still clears old highlights, so it acts as a clear.
            if (pageIndex < 0 || pageIndex >= _pages.Count) return;

            foreach (var head in noteHeads)
            {
                var highlight = new VisualElement
                {
                    name = "documentNoteHighlight",
                    pickingMode = PickingMode.Ignore,
                };
                highlight.style.position = Position.Absolute;
                // Note rectangles are fractions of the page, 0 to 1, so 0.25 becomes 25%.
                highlight.style.left = Length.Percent(head.x * 100f);
                highlight.style.top = Length.Percent(head.y * 100f);
                highlight.style.width = Length.Percent(head.width * 100f);
                highlight.style.height = Length.Percent(head.height * 100f);
                highlight.style.backgroundColor = new Color(1f, 0.75f, 0f, 0.40f);
                highlight.style.borderTopLeftRadius = highlight.style.borderTopRightRadius = 4f;
                highlight.style.borderBottomLeftRadius = highlight.style.borderBottomRightRadius = 4f;
                _pages[pageIndex].Add(highlight);
                _highlights.Add(highlight);
            }

            // Deferred, so the highlight has been laid out before scrolling to it.
            if (_highlights.Count > 0)
            {
                var target = _highlights[0];
                schedule.Execute(() =>
                {
                    // Skips the scroll if the highlight was removed or replaced before the
                    // scheduled call ran.
                    if (target.panel == null || !_scroll.contentContainer.Contains(target)) return;
                    _scroll.ScrollTo(target);
                });
            }
        }

        // Pages are laid in sequence down the document, so the scroll target is just
        // that page's own offset.
        public void ScrollToPage(int index)
        {
            if (index < 0 || index >= _pages.Count) return;
            // Subtracting PageGap leaves the gap above the page visible; page 0 scrolls to offset
            // 0.
            _scroll.scrollOffset = new Vector2(0f, _pages[index].layout.y - PageGap);
        }
    }
}
