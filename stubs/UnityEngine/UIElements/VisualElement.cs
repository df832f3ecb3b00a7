// Stands in for Unity UI Toolkit's Focusable and VisualElement: the element tree, class lists, inline and resolved style, enabled state, focus, scheduling, geometry and event dispatch through the tree.
using System;
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
    public enum PickingMode
    {
        Position,
        Ignore
    }

    public abstract class Focusable : CallbackEventHandler
    {
        public virtual bool focusable { get; set; }
        public int tabIndex { get; set; }
        public virtual bool canGrabFocus => focusable;
        public abstract FocusController focusController { get; }

        public virtual void Focus()
        {
            if (focusController != null && canGrabFocus)
                focusController.SwitchFocus(this);
        }

        public virtual void Blur()
        {
            if (focusController != null && focusController.focusedElement == this)
                focusController.SwitchFocus(null);
        }
    }

    public class VisualElement : Focusable
    {
        public enum MeasureMode
        {
            Undefined,
            Exactly,
            AtMost
        }

        public const string disabledUssClassName = "unity-disabled";

        private readonly List<VisualElement> _children = new();
        private readonly List<string> _classes = new();
        private VisualElement _parent;
        private BaseVisualElementPanel _panel;
        private string _name;
        private bool _enabledSelf = true;
        private IStyle _style;
        private IResolvedStyle _resolvedStyle;
        private Scheduler _schedule;
        private Rect _layout = new Rect(0, 0, float.NaN, float.NaN);
        private Rect _worldBound = new Rect(0, 0, float.NaN, float.NaN);

        public VisualElement()
        {
            focusable = false;
            pickingMode = PickingMode.Position;
        }

        public string name
        {
            get => _name;
            set
            {
                if (_name == value)
                    return;
                _name = value;
                StylesChanged();
            }
        }

        public object userData { get; set; }
        public string tooltip { get; set; }
        public PickingMode pickingMode { get; set; }

        public IStyle style => _style ??= new InlineStyle(this);
        internal InlineStyle Inline => (InlineStyle)style;
        public IResolvedStyle resolvedStyle => _resolvedStyle ??= new ResolvedStyle(this);

        public bool visible
        {
            get => resolvedStyle.visibility == Visibility.Visible;
            set => style.visibility = value ? Visibility.Visible : Visibility.Hidden;
        }

        public IPanel panel => _panel;
        public override FocusController focusController => _panel?.focusController;

        public override bool canGrabFocus
        {
            get
            {
                if (!focusable || _panel == null || !enabledInHierarchy)
                    return false;
                for (VisualElement e = this; e != null; e = e._parent)
                    if (e.resolvedStyle.display == DisplayStyle.None || e.resolvedStyle.visibility == Visibility.Hidden)
                        return false;
                return true;
            }
        }

        public bool enabledSelf => _enabledSelf;

        public bool enabledInHierarchy
        {
            get
            {
                for (VisualElement e = this; e != null; e = e._parent)
                    if (!e._enabledSelf)
                        return false;
                return true;
            }
        }

        public void SetEnabled(bool value)
        {
            if (_enabledSelf == value)
                return;
            _enabledSelf = value;
            RefreshDisabledClass();
            StylesChanged();
            if (!enabledInHierarchy && focusController?.focusedElement is VisualElement focused && (focused == this || Contains(focused)))
                focused.Blur();
        }

        private void RefreshDisabledClass()
        {
            EnableInClassList(disabledUssClassName, !enabledInHierarchy);
            foreach (VisualElement child in _children)
                child.RefreshDisabledClass();
        }

        // Hierarchy

        public struct Hierarchy
        {
            private readonly VisualElement _owner;

            internal Hierarchy(VisualElement owner)
            {
                _owner = owner;
            }

            public VisualElement parent => _owner._parent;
            public int childCount => _owner._children.Count;
            public VisualElement this[int index] => _owner._children[index];

            public void Add(VisualElement child) => Insert(childCount, child);

            public void Insert(int index, VisualElement child)
            {
                if (child == null)
                    throw new ArgumentException("Cannot insert null child");
                if (child == _owner)
                    throw new ArgumentException("Cannot insert element as its own child");
                if (child._parent == _owner)
                {
                    int current = _owner._children.IndexOf(child);
                    _owner._children.RemoveAt(current);
                    if (current < index)
                        index--;
                    _owner._children.Insert(Math.Min(index, _owner._children.Count), child);
                    _owner.StylesChanged();
                    _owner.ChildrenChanged();
                    return;
                }
                child.RemoveFromHierarchy();
                _owner._children.Insert(index, child);
                child._parent = _owner;
                child.RefreshDisabledClass();
                if (child._panel != _owner._panel)
                    child.SetPanel(_owner._panel);
                _owner.StylesChanged();
                _owner.ChildrenChanged();
            }

            public void Remove(VisualElement child)
            {
                if (child == null)
                    throw new ArgumentException("Cannot remove null child");
                if (child._parent != _owner)
                    throw new ArgumentException("This visualElement is not my child");
                RemoveAt(_owner._children.IndexOf(child));
            }

            public void RemoveAt(int index)
            {
                VisualElement child = _owner._children[index];
                _owner._children.RemoveAt(index);
                child._parent = null;
                if (child._panel != null)
                    child.SetPanel(null);
                _owner.StylesChanged();
                _owner.ChildrenChanged();
            }

            public void Clear()
            {
                while (_owner._children.Count > 0)
                    RemoveAt(_owner._children.Count - 1);
            }

            public int IndexOf(VisualElement element) => _owner._children.IndexOf(element);
            public IEnumerable<VisualElement> Children() => _owner._children.ToArray();
        }

        public Hierarchy hierarchy => new Hierarchy(this);
        public VisualElement parent => _parent;
        public virtual VisualElement contentContainer => this;

        public void Add(VisualElement child)
        {
            if (contentContainer == this)
                hierarchy.Add(child);
            else
                contentContainer?.Add(child);
        }

        public void Insert(int index, VisualElement element)
        {
            if (contentContainer == this)
                hierarchy.Insert(index, element);
            else
                contentContainer?.Insert(index, element);
        }

        public void Remove(VisualElement element)
        {
            if (contentContainer == this)
                hierarchy.Remove(element);
            else
                contentContainer?.Remove(element);
        }

        public void RemoveAt(int index)
        {
            if (contentContainer == this)
                hierarchy.RemoveAt(index);
            else
                contentContainer?.RemoveAt(index);
        }

        public void Clear()
        {
            if (contentContainer == this)
                hierarchy.Clear();
            else
                contentContainer?.Clear();
        }

        public void RemoveFromHierarchy()
        {
            if (_parent != null)
                _parent.hierarchy.Remove(this);
        }

        public int childCount => contentContainer == this ? _children.Count : contentContainer?.childCount ?? 0;
        public VisualElement this[int key] => contentContainer == this ? _children[key] : contentContainer[key];
        public int IndexOf(VisualElement element) => contentContainer == this ? _children.IndexOf(element) : contentContainer?.IndexOf(element) ?? -1;
        public IEnumerable<VisualElement> Children() => contentContainer == this ? _children.ToArray() : contentContainer?.Children() ?? Array.Empty<VisualElement>();

        public void BringToFront()
        {
            if (_parent != null)
                _parent.hierarchy.Insert(_parent._children.Count, this);
        }

        public bool Contains(VisualElement child)
        {
            for (VisualElement e = child; e != null; e = e._parent)
                if (e._parent == this)
                    return true;
            return false;
        }

        public T GetFirstAncestorOfType<T>() where T : class
        {
            for (VisualElement e = _parent; e != null; e = e._parent)
                if (e is T found)
                    return found;
            return null;
        }

        internal void SetPanel(BaseVisualElementPanel newPanel)
        {
            BaseVisualElementPanel old = _panel;
            if (old == newPanel)
                return;
            List<VisualElement> subtree = new();
            Collect(this, subtree);
            if (old != null)
            {
                foreach (VisualElement e in subtree)
                {
                    using DetachFromPanelEvent detach = DetachFromPanelEvent.GetPooled(old, newPanel);
                    detach.target = e;
                    e.DispatchEvent(detach);
                }
                old.OnElementsLeaving(subtree);
            }
            foreach (VisualElement e in subtree)
            {
                e._panel = newPanel;
                e._layout = new Rect(0, 0, float.NaN, float.NaN);
                e._worldBound = new Rect(0, 0, float.NaN, float.NaN);
            }
            if (newPanel != null)
            {
                newPanel.MarkLayoutDirty();
                foreach (VisualElement e in subtree)
                {
                    using AttachToPanelEvent attach = AttachToPanelEvent.GetPooled(old, newPanel);
                    attach.target = e;
                    e.DispatchEvent(attach);
                }
            }
        }

        private static void Collect(VisualElement e, List<VisualElement> into)
        {
            into.Add(e);
            foreach (VisualElement child in e._children)
                Collect(child, into);
        }

        internal void SetPanelAsRoot(BaseVisualElementPanel panel) => _panel = panel;

        internal List<VisualElement> ChildList => _children;

        internal virtual void ChildrenChanged()
        {
        }

        // Class list

        public void AddToClassList(string className)
        {
            if (string.IsNullOrEmpty(className) || _classes.Contains(className))
                return;
            _classes.Add(className);
            StylesChanged();
        }

        public void RemoveFromClassList(string className)
        {
            if (className != null && _classes.Remove(className))
                StylesChanged();
        }

        public void EnableInClassList(string className, bool enable)
        {
            if (enable)
                AddToClassList(className);
            else
                RemoveFromClassList(className);
        }

        public bool ClassListContains(string cls) => cls != null && _classes.Contains(cls);
        // Style sheets

        private static int _styleVersion;
        internal static int SheetsInUse;
        private int _matchedVersion = -1;
        private List<InlineStyle> _matched;

        internal List<StyleSheet> SheetList { get; set; }

        public VisualElementStyleSheetSet styleSheets => new VisualElementStyleSheetSet(this);

        internal void StylesChanged()
        {
            _styleVersion++;
            MarkLayoutDirty();
        }

        internal bool TryGetFromSheets<T>(string property, out T value) where T : struct, IStyleValue
        {
            value = default;
            if (SheetsInUse == 0)
                return false;
            if (_matchedVersion != _styleVersion)
            {
                _matched = MatchRules();
                _matchedVersion = _styleVersion;
            }
            if (_matched == null)
                return false;
            foreach (InlineStyle rule in _matched)
                if (rule.TryGetLocal(property, out value))
                    return true;
            return false;
        }

        private List<InlineStyle> MatchRules()
        {
            List<(StyleSheet.Rule Rule, int Depth)> found = null;
            int depth = 0;
            for (VisualElement e = this; e != null; e = e._parent, depth++)
            {
                if (e.SheetList == null)
                    continue;
                foreach (StyleSheet sheet in e.SheetList)
                {
                    foreach (StyleSheet.Rule rule in sheet.Rules)
                        if (StyleSheet.Matches(rule.Parts, rule.Parts.Length - 1, this))
                            (found ??= new()).Add((rule, depth));
                }
            }
            if (found == null)
                return null;
            found.Sort((a, b) => a.Rule.Specificity != b.Rule.Specificity ? b.Rule.Specificity.CompareTo(a.Rule.Specificity)
                : a.Depth != b.Depth ? a.Depth.CompareTo(b.Depth) : b.Rule.Order.CompareTo(a.Rule.Order));
            return found.ConvertAll(f => f.Rule.Values);
        }

        public IEnumerable<string> GetClasses() => _classes.ToArray();

        // Geometry

        internal void OnStyleChanged() => MarkLayoutDirty();

        internal void MarkLayoutDirty() => _panel?.MarkLayoutDirty();

        public Rect layout
        {
            get
            {
                // Reading layout here first calls the panel's ValidateLayout, unlike Unity, where
                // layout values change only in the panel's own update and read as stale until
                // then.
                _panel?.ValidateLayout();
                return _layout;
            }
        }

        internal Rect RawLayout => _layout;
        internal Rect RawWorldBound => _worldBound;

        internal void SetComputedGeometry(Rect local, Rect world)
        {
            _layout = local;
            _worldBound = world;
        }

        public Rect worldBound
        {
            get
            {
                _panel?.ValidateLayout();
                return _worldBound;
            }
        }

        public Rect contentRect
        {
            get
            {
                Rect l = layout;
                IResolvedStyle s = resolvedStyle;
                float left = s.paddingLeft + s.borderLeftWidth, top = s.paddingTop + s.borderTopWidth;
                return new Rect(left, top, Math.Max(0, l.width - left - s.paddingRight - s.borderRightWidth), Math.Max(0, l.height - top - s.paddingBottom - s.borderBottomWidth));
            }
        }

        /// <summary>
        /// Only the world-bound origin is subtracted here, unlike Unity, which applies the
        /// element's full world transform, so scale, rotation and translate styles are ignored by
        /// this conversion and by LocalToWorld and ChangeCoordinatesTo.
        /// </summary>
        public Vector2 WorldToLocal(Vector2 p)
        {
            Rect w = worldBound;
            return new Vector2(p.x - w.x, p.y - w.y);
        }

        public Vector2 LocalToWorld(Vector2 p)
        {
            Rect w = worldBound;
            return new Vector2(p.x + w.x, p.y + w.y);
        }

        public Vector2 ChangeCoordinatesTo(VisualElement dest, Vector2 point) => dest.WorldToLocal(LocalToWorld(point));

        internal virtual Vector2 MeasureContent(float availableWidth) => Vector2.zero;

        internal bool ClipsChildren => Inline.TryGet(nameof(IStyle.overflow), out StyleEnum<Overflow> overflow) && overflow.value == Overflow.Hidden;

        // Rendering

        public Action<MeshGenerationContext> generateVisualContent { get; set; }

        public void MarkDirtyRepaint() => _panel?.MarkDirtyRepaint(this);

        internal void Repaint()
        {
            if (generateVisualContent != null)
                generateVisualContent(new MeshGenerationContext());
        }

        // Scheduling

        public IVisualElementScheduler schedule => _schedule ??= new Scheduler(this);

        // Events

        public override void SendEvent(EventBase e)
        {
            if (e == null)
                return;
            if (_panel != null && _panel.visualTree == this && e.target == null && (e is IPointerEvent || e is IMouseEvent))
            {
                _panel.DispatchPointerEvent(e);
                return;
            }
            // The event is dispatched at once through this element's ancestors, even when the
            // element has no panel or another event is mid-dispatch, unlike Unity, which hands
            // events to the panel and queues those sent during a dispatch.
            e.target ??= this;
            DispatchEvent(e);
        }

        internal void DispatchEvent(EventBase evt)
        {
            VisualElement target = evt.target as VisualElement ?? this;
            List<VisualElement> path = new();
            for (VisualElement e = target._parent; e != null; e = e._parent)
                path.Add(e);
            bool skipDisabled = evt.SkipsDisabled;
            if (evt.tricklesDown)
            {
                for (int i = path.Count - 1; i >= 0 && !evt.isPropagationStopped; i--)
                    if (!skipDisabled || path[i].enabledInHierarchy)
                        path[i].AtPhase(evt, PropagationPhase.TrickleDown);
            }
            if (!evt.isPropagationStopped && (!skipDisabled || target.enabledInHierarchy))
                target.AtPhase(evt, PropagationPhase.AtTarget);
            if (!evt.isDefaultPrevented && (!skipDisabled || target.enabledInHierarchy))
                target.AtPhase(evt, PropagationPhase.DefaultActionAtTarget);
            if (evt.bubbles)
            {
                for (int i = 0; i < path.Count && !evt.isPropagationStopped; i++)
                    if (!skipDisabled || path[i].enabledInHierarchy)
                        path[i].AtPhase(evt, PropagationPhase.BubbleUp);
            }
            if (!evt.isDefaultPrevented && (!skipDisabled || target.enabledInHierarchy))
                target.AtPhase(evt, PropagationPhase.DefaultAction);
            evt.currentTarget = null;
            evt.propagationPhase = PropagationPhase.None;
        }

        private void AtPhase(EventBase evt, PropagationPhase phase)
        {
            Rect w = _worldBound;
            evt.LocalizeTo(new Vector2(float.IsNaN(w.x) ? 0 : w.x, float.IsNaN(w.y) ? 0 : w.y));
            HandleEventAtPhase(evt, phase);
        }

        public override string ToString() => GetType().Name + " " + name;
    }
}
