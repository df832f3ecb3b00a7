// Stands in for Unity UI Toolkit's style values: IStyle (inline style), the Style* value types, Length, Background and the style enums.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using UnityEngine.TextCore.Text;

namespace UnityEngine.UIElements
{
    public enum StyleKeyword
    {
        Undefined,
        Null,
        Auto,
        None,
        Initial
    }

    public enum LengthUnit
    {
        Pixel,
        Percent
    }

    public enum DisplayStyle
    {
        Flex,
        None
    }

    public enum Visibility
    {
        Visible,
        Hidden
    }

    public enum Position
    {
        Relative,
        Absolute
    }

    public enum FlexDirection
    {
        Column,
        ColumnReverse,
        Row,
        RowReverse
    }

    public enum Wrap
    {
        NoWrap,
        Wrap,
        WrapReverse
    }

    public enum Align
    {
        Auto,
        FlexStart,
        Center,
        FlexEnd,
        Stretch
    }

    public enum Justify
    {
        FlexStart,
        Center,
        FlexEnd,
        SpaceBetween,
        SpaceAround,
        SpaceEvenly
    }

    public enum WhiteSpace
    {
        Normal,
        NoWrap
    }

    public enum Overflow
    {
        Visible,
        Hidden
    }

    public enum AngleUnit
    {
        Degree,
        Gradian,
        Radian,
        Turn
    }

    internal interface IStyleValue
    {
        StyleKeyword keyword { get; set; }
    }

    public struct Length : IEquatable<Length>
    {
        public float value { get; set; }
        public LengthUnit unit { get; set; }

        public Length(float value, LengthUnit unit = LengthUnit.Pixel)
        {
            this.value = value;
            this.unit = unit;
        }

        public static Length Percent(float value) => new Length(value, LengthUnit.Percent);

        public static implicit operator Length(float value) => new Length(value);

        public static bool operator ==(Length a, Length b) => a.Equals(b);
        public static bool operator !=(Length a, Length b) => !a.Equals(b);
        public bool Equals(Length other) => value == other.value && unit == other.unit;
        public override bool Equals(object obj) => obj is Length other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(value, unit);

        internal float Resolve(float reference) => unit == LengthUnit.Percent ? reference * value / 100f : value;

        public override string ToString() => value.ToString(CultureInfo.InvariantCulture) + (unit == LengthUnit.Percent ? "%" : "px");
    }

    public struct Angle : IEquatable<Angle>
    {
        public float value { get; set; }
        public AngleUnit unit { get; set; }

        public Angle(float value, AngleUnit unit = AngleUnit.Degree)
        {
            this.value = value;
            this.unit = unit;
        }

        public static Angle Degrees(float value) => new Angle(value);

        public static implicit operator Angle(float value) => new Angle(value);
        public bool Equals(Angle other) => value == other.value && unit == other.unit;
        public override bool Equals(object obj) => obj is Angle other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(value, unit);
        /// <summary>
        /// The suffix is always "deg", even when the unit is Gradian, Radian or Turn. Unity's Angle
        /// writes the suffix of its actual unit.
        /// </summary>
        public override string ToString() => value.ToString(CultureInfo.InvariantCulture) + "deg";
    }

    public struct Translate : IEquatable<Translate>
    {
        public Length x { get; set; }
        public Length y { get; set; }
        public float z { get; set; }

        public Translate(Length x, Length y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Translate None() => new Translate(0, 0);
        public bool Equals(Translate other) => x == other.x && y == other.y && z == other.z;
        public override bool Equals(object obj) => obj is Translate other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => $"{x} {y}";
    }

    public struct Rotate : IEquatable<Rotate>
    {
        public Angle angle { get; set; }

        public Rotate(Angle angle)
        {
            this.angle = angle;
        }

        public bool Equals(Rotate other) => angle.Equals(other.angle);
        public override bool Equals(object obj) => obj is Rotate other && Equals(other);
        public override int GetHashCode() => angle.GetHashCode();
        public override string ToString() => angle.ToString();
    }

    public struct Background : IEquatable<Background>
    {
        public Texture2D texture { get; set; }
        public Sprite sprite { get; set; }
        public RenderTexture renderTexture { get; set; }
        public VectorImage vectorImage { get; set; }

        public static Background FromTexture2D(Texture2D t) => new Background { texture = t };

        public bool Equals(Background other) => ReferenceEquals(texture, other.texture) && ReferenceEquals(sprite, other.sprite) && ReferenceEquals(renderTexture, other.renderTexture) && ReferenceEquals(vectorImage, other.vectorImage);
        public override bool Equals(object obj) => obj is Background other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(texture, sprite, renderTexture, vectorImage);
    }

    public struct FontDefinition : IEquatable<FontDefinition>
    {
        public Font font { get; set; }
        public FontAsset fontAsset { get; set; }

        public static FontDefinition FromFont(Font f) => new FontDefinition { font = f };

        public bool Equals(FontDefinition other) => ReferenceEquals(font, other.font) && ReferenceEquals(fontAsset, other.fontAsset);
        public override bool Equals(object obj) => obj is FontDefinition other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(font, fontAsset);
    }

    /// <summary>
    /// Unlike Unity's VectorImage, this class carries no vector data and no size.
    /// </summary>
    public class VectorImage : Object
    {
    }

    public struct StyleLength : IStyleValue, IEquatable<StyleLength>
    {
        public Length value { get; set; }
        public StyleKeyword keyword { get; set; }

        public StyleLength(float v) : this(new Length(v)) { }
        public StyleLength(Length v) { value = v; keyword = StyleKeyword.Undefined; }
        public StyleLength(StyleKeyword keyword) { value = default; this.keyword = keyword; }

        public static implicit operator StyleLength(float v) => new StyleLength(v);
        public static implicit operator StyleLength(Length v) => new StyleLength(v);
        public static implicit operator StyleLength(StyleKeyword k) => new StyleLength(k);
        public static bool operator ==(StyleLength a, StyleLength b) => a.Equals(b);
        public static bool operator !=(StyleLength a, StyleLength b) => !a.Equals(b);
        public bool Equals(StyleLength other) => keyword == other.keyword && value == other.value;
        public override bool Equals(object obj) => obj is StyleLength other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(value, keyword);
        public override string ToString() => keyword == StyleKeyword.Undefined ? value.ToString() : keyword.ToString();
    }

    public struct StyleFloat : IStyleValue, IEquatable<StyleFloat>
    {
        public float value { get; set; }
        public StyleKeyword keyword { get; set; }

        public StyleFloat(float v) { value = v; keyword = StyleKeyword.Undefined; }
        public StyleFloat(StyleKeyword keyword) { value = 0; this.keyword = keyword; }

        public static implicit operator StyleFloat(float v) => new StyleFloat(v);
        public static implicit operator StyleFloat(StyleKeyword k) => new StyleFloat(k);
        public static bool operator ==(StyleFloat a, StyleFloat b) => a.Equals(b);
        public static bool operator !=(StyleFloat a, StyleFloat b) => !a.Equals(b);
        public bool Equals(StyleFloat other) => keyword == other.keyword && value == other.value;
        public override bool Equals(object obj) => obj is StyleFloat other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(value, keyword);
        public override string ToString() => keyword == StyleKeyword.Undefined ? value.ToString(CultureInfo.InvariantCulture) : keyword.ToString();
    }

    public struct StyleColor : IStyleValue, IEquatable<StyleColor>
    {
        public Color value { get; set; }
        public StyleKeyword keyword { get; set; }

        public StyleColor(Color v) { value = v; keyword = StyleKeyword.Undefined; }
        public StyleColor(StyleKeyword keyword) { value = default; this.keyword = keyword; }

        public static implicit operator StyleColor(Color v) => new StyleColor(v);
        public static implicit operator StyleColor(StyleKeyword k) => new StyleColor(k);
        public static bool operator ==(StyleColor a, StyleColor b) => a.Equals(b);
        public static bool operator !=(StyleColor a, StyleColor b) => !a.Equals(b);
        /// <summary>
        /// Colors compare here by exact equality of each component. Unity's StyleColor compares
        /// through Color equality, which treats colors within a small epsilon as equal.
        /// </summary>
        public bool Equals(StyleColor other) => keyword == other.keyword && value.r == other.value.r && value.g == other.value.g && value.b == other.value.b && value.a == other.value.a;
        public override bool Equals(object obj) => obj is StyleColor other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(value.r, value.g, value.b, value.a, keyword);
        public override string ToString() => keyword == StyleKeyword.Undefined ? value.ToString() : keyword.ToString();
    }

    public struct StyleEnum<T> : IStyleValue, IEquatable<StyleEnum<T>> where T : struct, IConvertible
    {
        public T value { get; set; }
        public StyleKeyword keyword { get; set; }

        public StyleEnum(T v) { value = v; keyword = StyleKeyword.Undefined; }
        public StyleEnum(StyleKeyword keyword) { value = default; this.keyword = keyword; }

        public static implicit operator StyleEnum<T>(T v) => new StyleEnum<T>(v);
        public static implicit operator StyleEnum<T>(StyleKeyword k) => new StyleEnum<T>(k);
        public static bool operator ==(StyleEnum<T> a, StyleEnum<T> b) => a.Equals(b);
        public static bool operator !=(StyleEnum<T> a, StyleEnum<T> b) => !a.Equals(b);
        public bool Equals(StyleEnum<T> other) => keyword == other.keyword && EqualityComparer<T>.Default.Equals(value, other.value);
        public override bool Equals(object obj) => obj is StyleEnum<T> other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(value, keyword);
        public override string ToString() => keyword == StyleKeyword.Undefined ? value.ToString() : keyword.ToString();
    }

    public struct StyleBackground : IStyleValue, IEquatable<StyleBackground>
    {
        public Background value { get; set; }
        public StyleKeyword keyword { get; set; }

        public StyleBackground(Background v) { value = v; keyword = StyleKeyword.Undefined; }
        public StyleBackground(Texture2D v) : this(Background.FromTexture2D(v)) { }
        public StyleBackground(StyleKeyword keyword) { value = default; this.keyword = keyword; }

        public static implicit operator StyleBackground(Background v) => new StyleBackground(v);
        public static implicit operator StyleBackground(Texture2D v) => new StyleBackground(v);
        public static implicit operator StyleBackground(StyleKeyword k) => new StyleBackground(k);
        public bool Equals(StyleBackground other) => keyword == other.keyword && value.Equals(other.value);
        public override bool Equals(object obj) => obj is StyleBackground other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(value, keyword);
    }

    public struct StyleTranslate : IStyleValue, IEquatable<StyleTranslate>
    {
        public Translate value { get; set; }
        public StyleKeyword keyword { get; set; }

        public StyleTranslate(Translate v) { value = v; keyword = StyleKeyword.Undefined; }
        public StyleTranslate(StyleKeyword keyword) { value = default; this.keyword = keyword; }

        public static implicit operator StyleTranslate(Translate v) => new StyleTranslate(v);
        public static implicit operator StyleTranslate(StyleKeyword k) => new StyleTranslate(k);
        public bool Equals(StyleTranslate other) => keyword == other.keyword && value.Equals(other.value);
        public override bool Equals(object obj) => obj is StyleTranslate other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(value, keyword);
    }

    public struct StyleRotate : IStyleValue, IEquatable<StyleRotate>
    {
        public Rotate value { get; set; }
        public StyleKeyword keyword { get; set; }

        public StyleRotate(Rotate v) { value = v; keyword = StyleKeyword.Undefined; }
        public StyleRotate(StyleKeyword keyword) { value = default; this.keyword = keyword; }

        public static implicit operator StyleRotate(Rotate v) => new StyleRotate(v);
        public static implicit operator StyleRotate(StyleKeyword k) => new StyleRotate(k);
        public bool Equals(StyleRotate other) => keyword == other.keyword && value.Equals(other.value);
        public override bool Equals(object obj) => obj is StyleRotate other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(value, keyword);
    }

    public struct StyleFontDefinition : IStyleValue, IEquatable<StyleFontDefinition>
    {
        public FontDefinition value { get; set; }
        public StyleKeyword keyword { get; set; }

        public StyleFontDefinition(FontDefinition v) { value = v; keyword = StyleKeyword.Undefined; }
        public StyleFontDefinition(StyleKeyword keyword) { value = default; this.keyword = keyword; }

        public static implicit operator StyleFontDefinition(FontDefinition v) => new StyleFontDefinition(v);
        public static implicit operator StyleFontDefinition(StyleKeyword k) => new StyleFontDefinition(k);
        public bool Equals(StyleFontDefinition other) => keyword == other.keyword && value.Equals(other.value);
        public override bool Equals(object obj) => obj is StyleFontDefinition other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(value, keyword);
    }

    public interface IStyle
    {
        StyleEnum<DisplayStyle> display { get; set; }
        StyleEnum<Visibility> visibility { get; set; }
        StyleFloat opacity { get; set; }
        StyleLength width { get; set; }
        StyleLength height { get; set; }
        StyleLength minWidth { get; set; }
        StyleLength minHeight { get; set; }
        StyleLength maxWidth { get; set; }
        StyleLength maxHeight { get; set; }
        StyleFloat flexGrow { get; set; }
        StyleFloat flexShrink { get; set; }
        StyleLength flexBasis { get; set; }
        StyleEnum<FlexDirection> flexDirection { get; set; }
        StyleEnum<Wrap> flexWrap { get; set; }
        StyleEnum<Position> position { get; set; }
        StyleLength left { get; set; }
        StyleLength top { get; set; }
        StyleLength right { get; set; }
        StyleLength bottom { get; set; }
        StyleLength marginLeft { get; set; }
        StyleLength marginTop { get; set; }
        StyleLength marginRight { get; set; }
        StyleLength marginBottom { get; set; }
        StyleLength paddingLeft { get; set; }
        StyleLength paddingTop { get; set; }
        StyleLength paddingRight { get; set; }
        StyleLength paddingBottom { get; set; }
        StyleFloat borderLeftWidth { get; set; }
        StyleFloat borderTopWidth { get; set; }
        StyleFloat borderRightWidth { get; set; }
        StyleFloat borderBottomWidth { get; set; }
        StyleColor borderLeftColor { get; set; }
        StyleColor borderTopColor { get; set; }
        StyleColor borderRightColor { get; set; }
        StyleColor borderBottomColor { get; set; }
        StyleLength borderTopLeftRadius { get; set; }
        StyleLength borderTopRightRadius { get; set; }
        StyleLength borderBottomLeftRadius { get; set; }
        StyleLength borderBottomRightRadius { get; set; }
        StyleColor backgroundColor { get; set; }
        StyleBackground backgroundImage { get; set; }
        StyleColor color { get; set; }
        StyleLength fontSize { get; set; }
        StyleEnum<TextAnchor> unityTextAlign { get; set; }
        StyleEnum<FontStyle> unityFontStyleAndWeight { get; set; }
        StyleFontDefinition unityFontDefinition { get; set; }
        StyleEnum<WhiteSpace> whiteSpace { get; set; }
        StyleEnum<Overflow> overflow { get; set; }
        StyleEnum<Align> alignItems { get; set; }
        StyleEnum<Align> alignSelf { get; set; }
        StyleEnum<Justify> justifyContent { get; set; }
        StyleTranslate translate { get; set; }
        StyleRotate rotate { get; set; }
    }

    internal sealed class InlineStyle : IStyle
    {
        private readonly VisualElement _owner;
        private readonly Dictionary<string, object> _values = new();

        internal InlineStyle(VisualElement owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// An inline value whose keyword is Auto, None or Initial fails TryGetLocal and so counts
        /// as unset here. The value from the style sheets is used in its place, whereas in Unity an
        /// inline keyword takes precedence over the sheets.
        /// </summary>
        internal bool TryGet<T>(string property, out T value) where T : struct, IStyleValue
            => TryGetLocal(property, out value) || (_owner != null && _owner.TryGetFromSheets(property, out value));

        internal bool TryGetLocal<T>(string property, out T value) where T : struct, IStyleValue
        {
            if (_values.TryGetValue(property, out object stored) && stored is T typed && typed.keyword == StyleKeyword.Undefined)
            {
                value = typed;
                return true;
            }
            value = default;
            return false;
        }

        private T Get<T>([CallerMemberName] string property = null) where T : struct, IStyleValue
        {
            if (_values.TryGetValue(property, out object stored))
                return (T)stored;
            T unset = default;
            unset.keyword = StyleKeyword.Null;
            return unset;
        }

        /// <summary>
        /// Setting any property in this set notifies the owner of nothing, since Set calls
        /// OnStyleChanged only for the other properties. In Unity, changing a color, opacity,
        /// radius, background or rotation still marks the element for repaint.
        /// </summary>
        private static readonly HashSet<string> Paint = new()
        {
            nameof(opacity), nameof(visibility), nameof(color), nameof(backgroundColor), nameof(backgroundImage),
            nameof(borderLeftColor), nameof(borderTopColor), nameof(borderRightColor), nameof(borderBottomColor),
            nameof(borderTopLeftRadius), nameof(borderTopRightRadius), nameof(borderBottomLeftRadius), nameof(borderBottomRightRadius), nameof(rotate)
        };

        private void Set<T>(T value, [CallerMemberName] string property = null) where T : struct, IStyleValue
        {
            if (value.keyword == StyleKeyword.Null)
                _values.Remove(property);
            else
                _values[property] = value;
            if (!Paint.Contains(property))
                _owner?.OnStyleChanged();
        }

        public StyleEnum<DisplayStyle> display { get => Get<StyleEnum<DisplayStyle>>(); set => Set(value); }
        public StyleEnum<Visibility> visibility { get => Get<StyleEnum<Visibility>>(); set => Set(value); }
        public StyleFloat opacity { get => Get<StyleFloat>(); set => Set(value); }
        public StyleLength width { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength height { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength minWidth { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength minHeight { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength maxWidth { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength maxHeight { get => Get<StyleLength>(); set => Set(value); }
        public StyleFloat flexGrow { get => Get<StyleFloat>(); set => Set(value); }
        public StyleFloat flexShrink { get => Get<StyleFloat>(); set => Set(value); }
        public StyleLength flexBasis { get => Get<StyleLength>(); set => Set(value); }
        public StyleEnum<FlexDirection> flexDirection { get => Get<StyleEnum<FlexDirection>>(); set => Set(value); }
        public StyleEnum<Wrap> flexWrap { get => Get<StyleEnum<Wrap>>(); set => Set(value); }
        public StyleEnum<Position> position { get => Get<StyleEnum<Position>>(); set => Set(value); }
        public StyleLength left { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength top { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength right { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength bottom { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength marginLeft { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength marginTop { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength marginRight { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength marginBottom { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength paddingLeft { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength paddingTop { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength paddingRight { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength paddingBottom { get => Get<StyleLength>(); set => Set(value); }
        public StyleFloat borderLeftWidth { get => Get<StyleFloat>(); set => Set(value); }
        public StyleFloat borderTopWidth { get => Get<StyleFloat>(); set => Set(value); }
        public StyleFloat borderRightWidth { get => Get<StyleFloat>(); set => Set(value); }
        public StyleFloat borderBottomWidth { get => Get<StyleFloat>(); set => Set(value); }
        public StyleColor borderLeftColor { get => Get<StyleColor>(); set => Set(value); }
        public StyleColor borderTopColor { get => Get<StyleColor>(); set => Set(value); }
        public StyleColor borderRightColor { get => Get<StyleColor>(); set => Set(value); }
        public StyleColor borderBottomColor { get => Get<StyleColor>(); set => Set(value); }
        public StyleLength borderTopLeftRadius { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength borderTopRightRadius { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength borderBottomLeftRadius { get => Get<StyleLength>(); set => Set(value); }
        public StyleLength borderBottomRightRadius { get => Get<StyleLength>(); set => Set(value); }
        public StyleColor backgroundColor { get => Get<StyleColor>(); set => Set(value); }
        public StyleBackground backgroundImage { get => Get<StyleBackground>(); set => Set(value); }
        public StyleColor color { get => Get<StyleColor>(); set => Set(value); }
        public StyleLength fontSize { get => Get<StyleLength>(); set => Set(value); }
        public StyleEnum<TextAnchor> unityTextAlign { get => Get<StyleEnum<TextAnchor>>(); set => Set(value); }
        public StyleEnum<FontStyle> unityFontStyleAndWeight { get => Get<StyleEnum<FontStyle>>(); set => Set(value); }
        public StyleFontDefinition unityFontDefinition { get => Get<StyleFontDefinition>(); set => Set(value); }
        public StyleEnum<WhiteSpace> whiteSpace { get => Get<StyleEnum<WhiteSpace>>(); set => Set(value); }
        public StyleEnum<Overflow> overflow { get => Get<StyleEnum<Overflow>>(); set => Set(value); }
        public StyleEnum<Align> alignItems { get => Get<StyleEnum<Align>>(); set => Set(value); }
        public StyleEnum<Align> alignSelf { get => Get<StyleEnum<Align>>(); set => Set(value); }
        public StyleEnum<Justify> justifyContent { get => Get<StyleEnum<Justify>>(); set => Set(value); }
        public StyleTranslate translate { get => Get<StyleTranslate>(); set => Set(value); }
        public StyleRotate rotate { get => Get<StyleRotate>(); set => Set(value); }
    }
}
