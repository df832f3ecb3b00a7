// Stands in for Unity UI Toolkit's IResolvedStyle: the inline values that were set (inherited where CSS inherits), defaults otherwise, sizes from the layout pass.
namespace UnityEngine.UIElements
{
    public interface IResolvedStyle
    {
        float width { get; }
        float height { get; }
        float top { get; }
        float opacity { get; }
        DisplayStyle display { get; }
        Visibility visibility { get; }
        float marginLeft { get; }
        float marginTop { get; }
        float marginRight { get; }
        float marginBottom { get; }
        float paddingLeft { get; }
        float paddingTop { get; }
        float paddingRight { get; }
        float paddingBottom { get; }
        float borderLeftWidth { get; }
        float borderTopWidth { get; }
        float borderRightWidth { get; }
        float borderBottomWidth { get; }
        Color borderTopColor { get; }
        float borderTopLeftRadius { get; }
        float flexGrow { get; }
        float flexShrink { get; }
        Color backgroundColor { get; }
        Background backgroundImage { get; }
        Color color { get; }
        float fontSize { get; }
        FontStyle unityFontStyleAndWeight { get; }
        FontDefinition unityFontDefinition { get; }
        WhiteSpace whiteSpace { get; }
    }

    internal sealed class ResolvedStyle : IResolvedStyle
    {
        internal const float DefaultFontSize = 14f;

        private readonly VisualElement _owner;

        internal ResolvedStyle(VisualElement owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Values come only from the element's inline style here, while Unity also resolves USS
        /// style sheet rules and theme defaults, so a property set only in a style sheet reads as
        /// the fallback below.
        /// </summary>
        private InlineStyle Inline => _owner.Inline;

        private float Parent(System.Func<Rect, float> size)
        {
            VisualElement parent = _owner.hierarchy.parent;
            return parent == null ? 0 : size(parent.layout);
        }

        private float Length(string property, float reference, float fallback = 0)
            => Inline.TryGet(property, out StyleLength v) ? v.value.Resolve(reference) : fallback;

        private float Float(string property, float fallback)
            => Inline.TryGet(property, out StyleFloat v) ? v.value : fallback;

        private Color ColorOf(string property, Color fallback)
            => Inline.TryGet(property, out StyleColor v) ? v.value : fallback;

        private T Inherited<T>(string property, T fallback) where T : struct, IStyleValue
        {
            for (VisualElement e = _owner; e != null; e = e.hierarchy.parent)
                if (e.Inline.TryGet(property, out T v))
                    return v;
            return fallback;
        }

        public float width => _owner.layout.width;
        public float height => _owner.layout.height;
        public float top => _owner.layout.y;
        public float opacity => Float(nameof(opacity), 1f);
        public DisplayStyle display => Inline.TryGet(nameof(display), out StyleEnum<DisplayStyle> v) ? v.value : DisplayStyle.Flex;
        public Visibility visibility => Inherited(nameof(visibility), new StyleEnum<Visibility>(Visibility.Visible)).value;
        public float marginLeft => Length(nameof(marginLeft), Parent(r => r.width));
        public float marginTop => Length(nameof(marginTop), Parent(r => r.width));
        public float marginRight => Length(nameof(marginRight), Parent(r => r.width));
        public float marginBottom => Length(nameof(marginBottom), Parent(r => r.width));
        public float paddingLeft => Length(nameof(paddingLeft), Parent(r => r.width));
        public float paddingTop => Length(nameof(paddingTop), Parent(r => r.width));
        public float paddingRight => Length(nameof(paddingRight), Parent(r => r.width));
        public float paddingBottom => Length(nameof(paddingBottom), Parent(r => r.width));
        public float borderLeftWidth => Float(nameof(borderLeftWidth), 0);
        public float borderTopWidth => Float(nameof(borderTopWidth), 0);
        public float borderRightWidth => Float(nameof(borderRightWidth), 0);
        public float borderBottomWidth => Float(nameof(borderBottomWidth), 0);
        public Color borderTopColor => ColorOf(nameof(borderTopColor), Color.clear);
        public float borderTopLeftRadius => Length(nameof(borderTopLeftRadius), _owner.layout.width);
        public float flexGrow => Float(nameof(flexGrow), 0);
        public float flexShrink => Float(nameof(flexShrink), 1);
        public Color backgroundColor => ColorOf(nameof(backgroundColor), Color.clear);
        public Background backgroundImage => Inline.TryGet(nameof(backgroundImage), out StyleBackground v) ? v.value : default;
        public Color color => Inherited(nameof(color), new StyleColor(Color.black)).value;
        public float fontSize
        {
            get
            {
                for (VisualElement e = _owner; e != null; e = e.hierarchy.parent)
                    if (e.Inline.TryGet(nameof(fontSize), out StyleLength v))
                        return v.value.unit == LengthUnit.Percent ? v.value.value / 100f * (e.hierarchy.parent?.resolvedStyle.fontSize ?? DefaultFontSize) : v.value.value;
                return DefaultFontSize;
            }
        }
        public FontStyle unityFontStyleAndWeight => Inherited(nameof(unityFontStyleAndWeight), new StyleEnum<FontStyle>(FontStyle.Normal)).value;
        public FontDefinition unityFontDefinition => Inherited(nameof(unityFontDefinition), new StyleFontDefinition(default(FontDefinition))).value;
        public WhiteSpace whiteSpace => Inherited(nameof(whiteSpace), new StyleEnum<WhiteSpace>(WhiteSpace.Normal)).value;
    }
}
