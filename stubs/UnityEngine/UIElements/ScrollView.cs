// Stands in for Unity UI Toolkit's ScrollView and Scroller: a clipped viewport whose content moves by scrollOffset (set, wheel or ScrollTo).
using System;

namespace UnityEngine.UIElements
{
    public enum ScrollViewMode
    {
        Vertical,
        Horizontal,
        VerticalAndHorizontal
    }

    public enum ScrollerVisibility
    {
        Auto,
        AlwaysVisible,
        Hidden
    }

    public class Scroller : VisualElement
    {
        public static readonly string ussClassName = "unity-scroller";

        private float _value;

        /// <summary>
        /// The direction argument is ignored, and the stub builds no slider or arrow buttons, only
        /// a clamped value. Unity's Scroller creates its slider and buttons and lays them out by
        /// this direction.
        /// </summary>
        public Scroller(float lowValue, float highValue, Action<float> valueChanged, SliderDirection direction = SliderDirection.Vertical)
        {
            AddToClassList(ussClassName);
            this.lowValue = lowValue;
            this.highValue = highValue;
            if (valueChanged != null)
                this.valueChanged += valueChanged;
        }

        public event Action<float> valueChanged;

        public float lowValue { get; set; }
        public float highValue { get; set; }

        public float value
        {
            get => _value;
            set
            {
                float clamped = Math.Clamp(value, Math.Min(lowValue, highValue), Math.Max(lowValue, highValue));
                if (clamped == _value)
                    return;
                _value = clamped;
                valueChanged?.Invoke(_value);
            }
        }

        internal void SetWithoutNotify(float low, float high, float v)
        {
            lowValue = low;
            highValue = high;
            _value = v;
        }
    }

    internal sealed class ScrollViewport : VisualElement
    {
        internal ScrollViewport(ScrollView owner)
        {
            Owner = owner;
        }

        internal ScrollView Owner { get; }
    }

    public class ScrollView : VisualElement
    {
        public static readonly string ussClassName = "unity-scroll-view";
        public static readonly string viewportUssClassName = ussClassName + "__content-viewport";
        public static readonly string contentUssClassName = ussClassName + "__content-container";

        private const float WheelScrollSize = 18;

        private readonly VisualElement _content;
        private Vector2 _scrollOffset;
        private ScrollViewMode _mode;

        public ScrollView() : this(ScrollViewMode.Vertical)
        {
        }

        public ScrollView(ScrollViewMode scrollViewMode)
        {
            AddToClassList(ussClassName);
            contentViewport = new ScrollViewport(this) { name = "unity-content-viewport" };
            contentViewport.AddToClassList(viewportUssClassName);
            contentViewport.style.flexGrow = 1;
            contentViewport.style.overflow = Overflow.Hidden;
            hierarchy.Add(contentViewport);
            _content = new VisualElement { name = "unity-content-container" };
            _content.AddToClassList(contentUssClassName);
            contentViewport.hierarchy.Add(_content);
            verticalScroller = new Scroller(0, 0, v => scrollOffset = new Vector2(_scrollOffset.x, v), SliderDirection.Vertical);
            verticalScroller.style.display = DisplayStyle.None;
            hierarchy.Add(verticalScroller);
            horizontalScroller = new Scroller(0, 0, v => scrollOffset = new Vector2(v, _scrollOffset.y), SliderDirection.Horizontal);
            horizontalScroller.style.display = DisplayStyle.None;
            hierarchy.Add(horizontalScroller);
            mode = scrollViewMode;
            RegisterCallback<WheelEvent>(OnWheel);
            _content.RegisterCallback<GeometryChangedEvent>(_ => UpdateScrollers());
            contentViewport.RegisterCallback<GeometryChangedEvent>(_ => UpdateScrollers());
        }

        private void UpdateScrollers()
        {
            Vector2 max = MaxOffset();
            Vector2 offset = new Vector2(Math.Min(_scrollOffset.x, max.x), Math.Min(_scrollOffset.y, max.y));
            verticalScroller.SetWithoutNotify(0, max.y, offset.y);
            horizontalScroller.SetWithoutNotify(0, max.x, offset.x);
            if (offset.x != _scrollOffset.x || offset.y != _scrollOffset.y)
            {
                _scrollOffset = offset;
                MarkLayoutDirty();
            }
        }

        public override VisualElement contentContainer => _content;
        public VisualElement contentViewport { get; }
        public Scroller verticalScroller { get; }
        public Scroller horizontalScroller { get; }
        /// <summary>
        /// Both visibility settings only store their value: the two scrollers stay hidden by
        /// display None whatever is set. In Unity these settings decide when the scrollers show,
        /// with Auto showing one when the content overflows.
        /// </summary>
        public ScrollerVisibility horizontalScrollerVisibility { get; set; }
        public ScrollerVisibility verticalScrollerVisibility { get; set; }

        public ScrollViewMode mode
        {
            get => _mode;
            set
            {
                _mode = value;
                _content.style.flexDirection = value == ScrollViewMode.Horizontal ? FlexDirection.Row : FlexDirection.Column;
                MarkLayoutDirty();
            }
        }

        public Vector2 scrollOffset
        {
            get => _scrollOffset;
            set
            {
                Vector2 max = MaxOffset();
                Vector2 clamped = new Vector2(Math.Clamp(value.x, 0, max.x), Math.Clamp(value.y, 0, max.y));
                if (clamped.x == _scrollOffset.x && clamped.y == _scrollOffset.y)
                    return;
                _scrollOffset = clamped;
                verticalScroller.SetWithoutNotify(0, max.y, clamped.y);
                horizontalScroller.SetWithoutNotify(0, max.x, clamped.x);
                MarkLayoutDirty();
            }
        }

        private Vector2 MaxOffset()
        {
            Rect viewport = contentViewport.layout;
            Rect content = _content.layout;
            if (float.IsNaN(viewport.width) || float.IsNaN(content.width))
                return Vector2.zero;
            return new Vector2(Math.Max(0, content.width - viewport.width), Math.Max(0, content.height - viewport.height));
        }

        public void ScrollTo(VisualElement child)
        {
            // A null child, or one outside the content container, makes this return silently.
            // Unity's ScrollTo throws ArgumentNullException for null and ArgumentException for an
            // element that is not in the content container.
            if (child == null || !_content.Contains(child))
                return;
            Rect viewport = contentViewport.worldBound;
            Rect target = child.worldBound;
            Vector2 offset = _scrollOffset;
            if (_mode != ScrollViewMode.Horizontal)
            {
                if (target.y < viewport.y)
                    offset.y -= viewport.y - target.y;
                else if (target.yMax > viewport.yMax)
                    offset.y += Math.Min(target.yMax - viewport.yMax, target.y - viewport.y);
            }
            if (_mode != ScrollViewMode.Vertical)
            {
                if (target.x < viewport.x)
                    offset.x -= viewport.x - target.x;
                else if (target.xMax > viewport.xMax)
                    offset.x += Math.Min(target.xMax - viewport.xMax, target.x - viewport.x);
            }
            scrollOffset = offset;
        }

        private void OnWheel(WheelEvent evt)
        {
            Vector2 before = _scrollOffset;
            if (_mode == ScrollViewMode.Horizontal)
                scrollOffset = new Vector2(_scrollOffset.x + (evt.delta.x != 0 ? evt.delta.x : evt.delta.y) * WheelScrollSize, _scrollOffset.y);
            else
                scrollOffset = new Vector2(_scrollOffset.x + evt.delta.x * WheelScrollSize, _scrollOffset.y + evt.delta.y * WheelScrollSize);
            if (before.x != _scrollOffset.x || before.y != _scrollOffset.y)
                evt.StopPropagation();
        }
    }
}
