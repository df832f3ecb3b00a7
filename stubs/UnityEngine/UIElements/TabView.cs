// Stands in for Unity UI Toolkit's TabView and Tab: tabs kept in the content container, their headers in a header row, only the active tab shown, activeTabChanged raised on a change.
using System;
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
    public class Tab : VisualElement
    {
        public static readonly string ussClassName = "unity-tab";
        public static readonly string tabHeaderUssClassName = ussClassName + "__header";
        public static readonly string tabHeaderLabelUssClassName = tabHeaderUssClassName + "-label";
        public static readonly string contentUssClassName = ussClassName + "__content-container";

        private readonly VisualElement _content;
        private readonly Label _headerLabel;

        public Tab() : this(null)
        {
        }

        public Tab(string label)
        {
            AddToClassList(ussClassName);
            tabHeader = new VisualElement { name = "unity-tab__header" };
            tabHeader.AddToClassList(tabHeaderUssClassName);
            _headerLabel = new Label { pickingMode = PickingMode.Ignore };
            _headerLabel.AddToClassList(tabHeaderLabelUssClassName);
            tabHeader.Add(_headerLabel);
            tabHeader.RegisterCallback<ClickEvent>(_ => GetFirstAncestorOfType<TabView>()?.Activate(this));
            tabHeader.RegisterCallback<NavigationSubmitEvent>(_ => GetFirstAncestorOfType<TabView>()?.Activate(this));
            _content = new VisualElement { name = "unity-tab__content-container" };
            _content.AddToClassList(contentUssClassName);
            _content.style.flexGrow = 1;
            hierarchy.Add(_content);
            this.label = label;
        }

        public VisualElement tabHeader { get; }
        public override VisualElement contentContainer => _content;

        public string label
        {
            get => _headerLabel.text;
            set => _headerLabel.text = value;
        }
    }

    public class TabView : VisualElement
    {
        public static readonly string ussClassName = "unity-tab-view";
        public static readonly string headerContainerClassName = ussClassName + "__header-container";
        public static readonly string contentContainerUssClassName = ussClassName + "__content-container";
        public static readonly string activeTabHeaderClassName = "unity-tab__header--active";

        private readonly VisualElement _header;
        private readonly VisualElement _content;
        private readonly List<Tab> _tabs = new();
        private Tab _active;

        public TabView()
        {
            AddToClassList(ussClassName);
            _header = new VisualElement { name = "unity-tab-view__header-container" };
            _header.AddToClassList(headerContainerClassName);
            _header.style.flexDirection = FlexDirection.Row;
            hierarchy.Add(_header);
            _content = new TabContent(this) { name = "unity-tab-view__content-container" };
            _content.AddToClassList(contentContainerUssClassName);
            _content.style.flexGrow = 1;
            hierarchy.Add(_content);
        }

        public event Action<Tab, Tab> activeTabChanged;

        public override VisualElement contentContainer => _content;

        public int selectedTabIndex
        {
            get
            {
                SyncTabs();
                return _active == null ? -1 : _tabs.IndexOf(_active);
            }
            set
            {
                SyncTabs();
                if (value >= 0 && value < _tabs.Count)
                    Activate(_tabs[value]);
            }
        }

        private sealed class TabContent : VisualElement
        {
            private readonly TabView _owner;

            internal TabContent(TabView owner)
            {
                _owner = owner;
            }

            internal override void ChildrenChanged() => _owner.SyncTabs();
        }

        private void SyncTabs()
        {
            List<Tab> present = new();
            foreach (VisualElement child in _content.ChildList)
                if (child is Tab tab)
                    present.Add(tab);
            bool same = present.Count == _tabs.Count;
            for (int i = 0; same && i < present.Count; i++)
                same = present[i] == _tabs[i];
            if (same)
                return;
            foreach (Tab gone in _tabs)
                if (!present.Contains(gone))
                    gone.tabHeader.RemoveFromHierarchy();
            _tabs.Clear();
            _tabs.AddRange(present);
            for (int i = 0; i < _tabs.Count; i++)
                _header.hierarchy.Insert(i, _tabs[i].tabHeader);
            if (_active != null && !_tabs.Contains(_active))
                _active = null;
            if (_active == null && _tabs.Count > 0)
                Show(_tabs[0]);
            else
                Show(_active);
        }

        internal void Activate(Tab tab)
        {
            SyncTabs();
            if (tab == null || tab == _active || !_tabs.Contains(tab))
                return;
            Tab previous = _active;
            Show(tab);
            if (previous != null)
                activeTabChanged?.Invoke(previous, tab);
        }

        private void Show(Tab tab)
        {
            _active = tab;
            foreach (Tab t in _tabs)
            {
                t.style.display = t == tab ? DisplayStyle.Flex : DisplayStyle.None;
                t.tabHeader.EnableInClassList(activeTabHeaderClassName, t == tab);
            }
        }
    }
}
