// Stands in for Unity UI Toolkit's ListView: at the panel's next update (and when its size changes while the count of itemsSource differs), one element per item of itemsSource made by makeItem (or itemTemplate) and bound by bindItem, inside a ScrollView, with single/multiple selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UIElements
{
    public enum SelectionType
    {
        None,
        Single,
        Multiple
    }

    public enum CollectionVirtualizationMethod
    {
        FixedHeight,
        DynamicHeight
    }

    public class ListView : VisualElement
    {
        public static readonly string ussClassName = "unity-list-view";
        public static readonly string itemUssClassName = ussClassName + "__item";
        public static readonly string itemSelectedVariantUssClassName = "unity-collection-view__item--selected";

        private readonly ScrollView _scrollView;
        private readonly List<VisualElement> _items = new();
        private VisualElement _noneElement;
        private readonly List<int> _selected = new();
        private IList _itemsSource;
        private Func<VisualElement> _makeItem;
        private Action<VisualElement, int> _bindItem;
        private VisualTreeAsset _itemTemplate;
        private float _fixedItemHeight = 22;
        private CollectionVirtualizationMethod _virtualizationMethod;
        private SelectionType _selectionType = SelectionType.Single;
        private bool _buildPending;

        public ListView()
        {
            AddToClassList(ussClassName);
            focusable = true;
            _scrollView = new ScrollView { name = "unity-list-view__scroll-view" };
            _scrollView.style.flexGrow = 1;
            _scrollView.RegisterCallback<GeometryChangedEvent>(OnSizeChanged);
            hierarchy.Add(_scrollView);
            RegisterCallback<PointerDownEvent>(OnPointerDown);
        }

        public event Action<IEnumerable<int>> selectedIndicesChanged;

        public Func<VisualElement> makeNoneElement { get; set; }

        public IList itemsSource
        {
            get => _itemsSource;
            set
            {
                _itemsSource = value;
                _selected.RemoveAll(i => value == null || i >= value.Count);
                Rebuild();
            }
        }

        public Func<VisualElement> makeItem
        {
            get => _makeItem;
            set
            {
                _makeItem = value;
                Rebuild();
            }
        }

        public Action<VisualElement, int> bindItem
        {
            get => _bindItem;
            set
            {
                _bindItem = value;
                RefreshItems();
            }
        }

        public VisualTreeAsset itemTemplate
        {
            get => _itemTemplate;
            set
            {
                _itemTemplate = value;
                Rebuild();
            }
        }

        public float fixedItemHeight
        {
            get => _fixedItemHeight;
            set
            {
                _fixedItemHeight = value;
                ApplyItemHeights();
            }
        }

        public CollectionVirtualizationMethod virtualizationMethod
        {
            get => _virtualizationMethod;
            set
            {
                _virtualizationMethod = value;
                ApplyItemHeights();
            }
        }

        public SelectionType selectionType
        {
            get => _selectionType;
            set
            {
                _selectionType = value;
                if (value == SelectionType.None)
                    ClearSelection();
                else if (value == SelectionType.Single && _selected.Count > 1)
                    SetSelection(_selected[0]);
            }
        }

        public int selectedIndex
        {
            get => _selected.Count == 0 ? -1 : _selected[0];
            set => SetSelection(value);
        }

        public void SetSelection(int index) => SetSelection(index < 0 ? Array.Empty<int>() : new[] { index });

        public void SetSelection(IEnumerable<int> indices) => SetSelectionInternal(indices, true);

        public void SetSelectionWithoutNotify(IEnumerable<int> indices) => SetSelectionInternal(indices, false);

        public void ClearSelection() => SetSelectionInternal(Array.Empty<int>(), true);

        private void SetSelectionInternal(IEnumerable<int> indices, bool notify)
        {
            int count = _itemsSource?.Count ?? 0;
            List<int> next = (indices ?? Array.Empty<int>()).Where(i => i >= 0 && i < count).Distinct().ToList();
            if (_selectionType == SelectionType.None)
                next.Clear();
            else if (_selectionType == SelectionType.Single && next.Count > 1)
                next = new List<int> { next[next.Count - 1] };
            if (next.SequenceEqual(_selected))
                return;
            _selected.Clear();
            _selected.AddRange(next);
            for (int i = 0; i < _items.Count; i++)
                _items[i].EnableInClassList(itemSelectedVariantUssClassName, _selected.Contains(i));
            if (notify)
                selectedIndicesChanged?.Invoke(_selected.ToArray());
        }

        public void Rebuild()
        {
            if (_buildPending)
                return;
            _buildPending = true;
            schedule.Execute(BuildItems);
        }

        /// <summary>
        /// Every item of itemsSource gets its own element here, while Unity's ListView is
        /// virtualized: it makes only enough elements to fill the visible area and rebinds them to
        /// other indices as the view scrolls.
        /// </summary>
        private void BuildItems()
        {
            _buildPending = false;
            foreach (VisualElement item in _items)
                item.RemoveFromHierarchy();
            _items.Clear();
            _noneElement?.RemoveFromHierarchy();
            _noneElement = null;
            if ((_itemsSource == null || _itemsSource.Count == 0) && makeNoneElement != null)
            {
                _noneElement = makeNoneElement();
                if (_noneElement != null)
                    _scrollView.Add(_noneElement);
            }
            Func<VisualElement> make = MakeItem;
            if (_itemsSource == null || make == null)
                return;
            for (int i = 0; i < _itemsSource.Count; i++)
            {
                VisualElement item = make();
                if (item == null)
                    continue;
                item.AddToClassList(itemUssClassName);
                item.EnableInClassList(itemSelectedVariantUssClassName, _selected.Contains(i));
                _items.Add(item);
                _scrollView.Add(item);
                Bind(item, i);
            }
            ApplyItemHeights();
        }

        public void RefreshItems()
        {
            if (_buildPending || _itemsSource == null || _items.Count != _itemsSource.Count)
            {
                Rebuild();
                return;
            }
            for (int i = 0; i < _items.Count; i++)
                Bind(_items[i], i);
        }

        private void OnSizeChanged(GeometryChangedEvent evt)
        {
            if (evt.newRect.size != evt.oldRect.size && _itemsSource != null && _items.Count != _itemsSource.Count)
                Rebuild();
        }

        private Func<VisualElement> MakeItem
            => _makeItem ?? (_itemTemplate != null ? () => _itemTemplate.Instantiate() : null);

        private void Bind(VisualElement item, int index)
        {
            _bindItem?.Invoke(item, index);
        }

        private void ApplyItemHeights()
        {
            foreach (VisualElement item in _items)
                item.style.height = _virtualizationMethod == CollectionVirtualizationMethod.FixedHeight ? new StyleLength(_fixedItemHeight) : new StyleLength(StyleKeyword.Null);
        }

        /// <summary>
        /// A click always selects just the clicked item here, even with SelectionType.Multiple,
        /// while Unity's ListView lets Ctrl or Shift add to the selection or select a range.
        /// </summary>
        private void OnPointerDown(PointerDownEvent evt)
        {
            for (VisualElement e = evt.target as VisualElement; e != null && e != this; e = e.hierarchy.parent)
            {
                int index = _items.IndexOf(e);
                if (index >= 0)
                {
                    SetSelection(index);
                    return;
                }
            }
        }
    }
}
