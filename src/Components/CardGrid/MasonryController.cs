using System;
using System.Collections.Generic;
using System.Linq;
using Lib.Behaviours;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Lib.UI;
using UnityEngine;
using UnityEngine.UIElements;

namespace Components.CardGrid
{
    /// <summary>
    /// A masonry grid presented as a <see cref="ListView"/>.
    /// <para>
    /// Items are grouped into rows of as many cards as fit the width,
    /// filled row-major. The list virtualizes off-screen rows.
    /// </para>
    /// </summary>
    public abstract class MasonryController<T, TC> : TuneUiController<ListView>
        where T : IItemizable
        where TC : TuneUiItemController<T>
    {
        public List<T> Items { get; private set; } = new();
        private List<MasonryRowItems<T>> Groups { get; set; } = new();
        /// <summary>
        /// Starts at -1, which no row count can equal, so the first attached regroup always builds
        /// rows.
        /// </summary>
        private int _lastMaxPerRow = -1;
        private bool _regroupQueued;
        private bool _loading;
        private bool _disposed;

        /// <summary>
        /// Shown when there are no rows:
        /// a <see cref="Spinner"/> while loading, otherwise the empty message.
        /// </summary>
        private readonly VisualElement _none = new();
        private readonly Spinner _spinner = new();
        private readonly Label _empty = new();

        /// <summary>
        /// Horizontal envelope of the painted cards, relative to <see cref="Root"/>.
        /// Reported after each regroup.
        /// </summary>
        private float _paintedLeft;
        private float _paintedWidth;
        public event Action<float, float> PaintedEnvelopeChanged;

        private void ReportPaintedEnvelope()
        {
            // A disposed controller or a detached list reports nothing, so listeners never see a
            // stale or zero-width envelope.
            if (_disposed || Root.panel == null) return;
            var content = Root.Q<ScrollView>()?.contentViewport;
            var width = content?.resolvedStyle.width ?? Root.resolvedStyle.width;
            // The scroll viewport can be unresolved (NaN or zero) before layout; then the root's
            // own width and origin are used instead.
            if (float.IsNaN(width) || width <= 0)
            {
                content = null;
                width = Root.resolvedStyle.width;
            }
            // With no usable width at all, the previous envelope is neither changed nor reported.
            if (float.IsNaN(width) || width <= 0) return;
            var originX = content != null ? content.worldBound.x : Root.worldBound.x;
            var rootX = Root.worldBound.x;
            var left = originX - rootX;
            // While loading, a known envelope is reported again unchanged, so the area does not
            // jump while the spinner shows.
            if (!_loading || _paintedWidth <= 0)
            {
                // Capped by the item count, so a short list is centered on its own width rather
                // than on a full row; an empty list falls to the padded-content case below.
                var perRow = Math.Min(Items.Count, CardSection.GetMaxItemsForWidth(Root.resolvedStyle.width));
                // A row of cards occupies its cards and gaps exactly;
                // while loading, the last envelope is kept.
                if (perRow > 0)
                {
                    // Example, with ItemWidth 200 and ItemPadding 16: three cards give 3*200 +
                    // 2*16 = 632.
                    _paintedWidth = CardSection.GetInnerWidthForItemCount(perRow);
                    // Center the cards, which carry their own padding on both sides.
                    _paintedLeft = left + (width - _paintedWidth - CardSection.ItemPadding) / 2;
                }
                else
                {
                    _paintedLeft = left + CardSection.ContentPadding;
                    _paintedWidth = Math.Max(0, width - CardSection.ContentPadding * 2);
                }
            }
            PaintedEnvelopeChanged?.Invoke(_paintedLeft, _paintedWidth);
        }

        public string EmptyText { get => _empty.text; set => _empty.text = value; }
        public bool FitsContent { get; set; }

        public void SetItems(params T[] items) => Show(items, false);

        /// <summary>
        /// Shows <paramref name="fetch"/>'s result,
        /// with a spinner standing in while it runs.
        /// </summary>
        /// <remarks>
        /// The spinner is shown as soon as the fetch is called,
        /// and kept until its result
        /// is shown,
        /// whether it completes, fails, or is cancelled.
        /// </remarks>
        public async UniTask Load(Func<UniTask<IEnumerable<T>>> fetch)
        {
            // The list is emptied and flagged as loading first, so the none element shows the
            // spinner for the whole fetch.
            Show(Array.Empty<T>(), true);
            ZContexts.Information(Log, $"[LOADING] {{state}} {{owner}}", new object[] { "on", GetType().Name });
            var items = Array.Empty<T>();
            // If the fetch throws or is cancelled, items stay empty; the finally still shows that
            // and ends loading, and the exception then propagates to the caller.
            try { items = (await fetch()).ToArray(); }
            finally
            {
                Show(items, false);
                ZContexts.Information(Log, $"[LOADING] {{state}} {{owner}}", new object[] { "off", GetType().Name });
            }
        }

        private void Show(T[] items, bool loading)
        {
            // The none element holds exactly one child, either the spinner or the empty label.
            _none.Clear();
            _none.Add(loading ? _spinner : _empty);
            Items = items.ToList();
            _loading = loading;
            // Reset so that RegroupNow rebuilds rows even when the width is unchanged, since the
            // items are new.
            _lastMaxPerRow = -1;
            RegroupNow(Root.panel != null);
        }

        /// <summary>
        /// Builds the groups only on attachment,
        /// since a detached ListView has no view to refresh.
        /// </summary>
        private void RegroupNow(bool attached)
        {
            if (!attached || Root.panel == null) return;
            var maxPerRow = CardSection.GetMaxItemsForWidth(Root.resolvedStyle.width);
            // The envelope is reported on every call, even when the row count is unchanged,
            // because the width or origin may have moved.
            Root.schedule.Execute(ReportPaintedEnvelope);
            if (_lastMaxPerRow == maxPerRow) return;
            _lastMaxPerRow = maxPerRow;
            Groups.Clear();
            // Items are chunked by index. Example: 7 items at 3 per row give rows 0, 1 and 2,
            // holding 3, 3 and 1 items.
            Groups.AddRange(Items
                .Select((item, index) => new { item, index })
                .GroupBy(x => x.index / maxPerRow)
                .Select(g => new MasonryRowItems<T>(g.Key, g.Select(x => x.item).ToArray())));
            // The items list itself is the same reference as last time,
            // so the list must be told explicitly.
            Root.RefreshItems();
            // Sized to its full content height, so the scroller is hidden.
            if (FitsContent)
            {
                // At least one row high, so an empty list still has room for the spinner or empty
                // message.
                Root.style.height = Math.Max(1, Groups.Count) * Root.fixedItemHeight;
                var scroll = Root.Q<ScrollView>();
                if (scroll != null) scroll.verticalScrollerVisibility = ScrollerVisibility.Hidden;
            }
        }

        protected MasonryController(IDataControllerFactory<T, TC> createController, ListView root)
            : base(createController.Context, root)
        {
            Root.selectionType = SelectionType.None;
            Root.AddToClassList("no-selection");
            Root.AddToClassList("no-hover");
            Root.fixedItemHeight = CardSection.TotalHeight;
            Root.makeItem = () =>
            {
                var item = new VisualElement();
                item.userData = new MasonryRowController<T, TC>(createController, item);
                return item;
            };
            Root.bindItem = (item, index) =>
            {
                // Binding groups whose items may have been swapped out meanwhile.
                if (index >= Groups.Count || index < 0)
                {
                    ZContexts.Warning(Log, $"[LIST] {{type}} got index {{index}} out of range {{count}}", new object[] { GetType().Name, index, Groups.Count });
                    return;
                }
                // makeItem attached this row controller, so each pooled row element reuses its own
                // controller when rebound.
                var group = item.userData as MasonryRowController<T, TC>;
                group.SetItems(Groups[index].Items.ToArray());
            };
            _none.style.flexGrow = 1f;
            _none.Add(_spinner);
            _empty.AddToClassList("centered");
            _empty.AddToClassList("paddingMd");
            // The same element is returned every time, so the spinner or label swap in Show
            // reaches whatever the list displays.
            Root.makeNoneElement = () => _none;
            Root.itemsSource = Groups;
            // Regrouping runs on resize, so a width change that alters the number of cards per row
            // rebuilds the rows.
            Root.AutoResize(RegroupNow, true);
        }

        public override void Dispose()
        {
            _disposed = true;
            // Subscribers are dropped so callbacks scheduled before disposal reach no one.
            PaintedEnvelopeChanged = null;
            base.Dispose();
        }
    }
}
