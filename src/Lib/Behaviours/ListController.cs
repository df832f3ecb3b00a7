/*
 * Binds a UI Toolkit ListView to a list of items. Each row is built from a template and carries a
 * TItemController in its userData, and that controller receives the item whenever the view binds
 * the row. Selecting a row invokes the open callback. Repeats of the same row can be ignored until
 * a debounce delay after the next ClearSelection, and the selection can be cleared shortly after
 * the list is hidden or reattached. Items can be added, removed, swapped for an empty source and
 * restored, and each change refreshes the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data;
using UnityEngine.UIElements;

namespace Lib.Behaviours
{
    public abstract class ListController<TItem, TItemController> : TuneUiItemsController<TItem, ListView>
        where TItem : IItemizable
        where TItemController : ListItemController<TItem>
    {
        /// <summary>
        /// Called with the selected item. When it is null, the default IsSelectionAllowed is false
        /// and the list gets no selection or hover styling.
        /// </summary>
        protected readonly Action<TItem> _open;
        /// <summary>
        /// Set by a selection when AutoClearSelection is on. DoClearSelection consumes it, so only
        /// one of the scheduled clears acts.
        /// </summary>
        private bool _shouldClearSelection;
        /// <summary>
        /// Index of the last opened row while debouncing, or -1 when no row is held.
        /// </summary>
        private int _debounceSelection = -1;

        protected abstract TItemController CreateController(VisualElement container);

        /// <summary>
        /// The ListView's own itemTemplate is used first, with the theme's list template as the
        /// fallback.
        /// </summary>
        private VisualTreeAsset Template => Root.itemTemplate ?? TuneUnityApp.Singleton.Theme.ListTemplate;

        public bool AutoClearSelection { get; set; }
        /// <summary>
        /// Milliseconds; zero or less turns debouncing off. Example: with 500, opening row 3
        /// records 3, and selecting row 3 again only clears the selection until 500 ms after a
        /// ClearSelection call resets the record to -1.
        /// </summary>
        public int DebounceSelectionTime { get; set; }

        protected virtual bool IsSelectionAllowed => _open != null;

        protected ListController(IZContext context,ListView list, Action<TItem> callback, params TItem[] items) : base(context,list)
        {
            _open=callback;
            // Setup runs before items are assigned, so the view's callbacks exist when the first
            // RenderData refreshes it. Because Setup is virtual and called here, overrides run
            // before any derived constructor body.
            Setup();
            if (items.Any())
            {
                Items = items.ToList();
                RenderData();
            }
            Root.RegisterCallback<AttachToPanelEvent>(OnAttached);
        }

        protected override void OnBecameHidden()
        {
            base.OnBecameHidden();
            if (_shouldClearSelection)
            {
                // Deferred by 600 ms. DoClearSelection re-checks the flag, so if a clear was
                // already done on attach, this call does nothing.
                Root.schedule.Execute(DoClearSelection).ExecuteLater(600);
            }
        }

        public void ClearSelection()
        {
            Root.ClearSelection();
            if (DebounceSelectionTime > 0)
            {
                // The debounced index is forgotten only after the delay, so selecting the same row
                // again within that window is still swallowed.
                Root.schedule.Execute(() => _debounceSelection = -1).ExecuteLater(DebounceSelectionTime);
            }
        }

        public void EmptyList()
        {
            // Detaches the view from Items without changing Items, so RestoreList can show the
            // same data again.
            Root.selectedIndex = -1;
            Root.itemsSource = new List<TItem>();
            Root.RefreshItems();
        }

        public void RestoreList(List<TItem> items = null)
        {
            // Given a list, the contents of _items are replaced in place; given null, the current
            // Items are shown again.
            if (items != null)
            {
                _items.Clear();
                _items.AddRange(items);
            }
            Root.itemsSource=Items;
            Root.RefreshItems();
        }

        private void DoClearSelection()
        {
            if (!_shouldClearSelection)
                return;
            ClearSelection();
            _shouldClearSelection = false;
        }

        private void OnAttached(AttachToPanelEvent evt)
        {
            if (!_shouldClearSelection)
                return;
            // Reattaching with a clear pending drops the selection almost at once, after 2 ms.
            Root.schedule.Execute(DoClearSelection).ExecuteLater(2);
        }

        public TItem AddItem(TItem attempt)
        {
            Items.Add(attempt);
            RenderData();
            return attempt;
        }

        public bool RemoveItem(TItem attempt)
        {
            if (!Items.Remove(attempt))
                return false;
            RenderData();
            return true;
        }

        public override void RenderData()
        {
            base.RenderData();
            Root.RefreshItems();
        }

        protected virtual void Setup()
        {
            Root.selectionType=IsSelectionAllowed ? SelectionType.Single : SelectionType.None;
            if (!IsSelectionAllowed)
            {
                Root.AddToClassList("no-selection");
                Root.AddToClassList("no-hover");
            }
            Root.makeItem = () =>
            {
                TemplateContainer tmp = Template.Instantiate();
                tmp.userData = CreateController(tmp);
                return tmp;
            };
            Root.bindItem = (item, index) =>
            {
                // An out-of-range index, such as a stale row after the items shrank, is logged,
                // and the row keeps whatever it showed before.
                if(index>=Items.Count||index<0)
                {
                    ZContexts.Warning(Log,"[LIST] {type} got index {index} out of range {count}",GetType().Name,index,Items.Count);
                    return;
                }
                (item.userData as TItemController).ItemData = Items[index];
            };
            Root.selectedIndicesChanged += idxs =>
            {
                var ids =idxs.ToList();
                if (ids.Any())
                {
                    int idx = ids.First();
                    // A repeat of the debounced row does not reopen the item; it only clears the
                    // selection.
                    if (idx != _debounceSelection)
                    {
                        if (IsSelectionAllowed && _open != null)
                            _open(Items[idx]);

                        if (DebounceSelectionTime > 0)
                        {
                            _debounceSelection = idx;
                        }

                        if (AutoClearSelection)
                            _shouldClearSelection = true;
                    }
                    else
                    {
                        Root.ClearSelection();
                    }
                }
            };
            Root.itemsSource = Items;
        }
    }
}
