// Stands in for Unity UI Toolkit's layout engine with a plain single-line flexbox: sizes, margins, padding, grow/shrink, justify/align, absolute position, translate and scroll offsets from the inline style, text sized by an estimate.
using System;
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
    internal static class LayoutPass
    {
        private sealed class Item
        {
            public VisualElement Element;
            public float MarginStart, MarginEnd, CrossMarginStart, CrossMarginEnd;
            public float Main, Cross;
            public float Grow, Shrink;
            public float MinMain, MaxMain;
        }

        private sealed class Pass
        {
            public readonly List<(VisualElement, Rect, Rect)> Changed = new();
            public readonly Dictionary<VisualElement, float> Widths = new();
            public readonly Dictionary<(VisualElement, float), float> Heights = new();
        }

        internal static List<(VisualElement, Rect, Rect)> Run(VisualElement root, float width, float height)
        {
            Pass pass = new Pass();
            Place(root, new Rect(0, 0, width, height), Vector2.zero, pass);
            return pass.Changed;
        }

        private static bool Same(Rect a, Rect b)
            => Same(a.x, b.x) && Same(a.y, b.y) && Same(a.width, b.width) && Same(a.height, b.height);

        private static bool Same(float a, float b) => a == b || (float.IsNaN(a) && float.IsNaN(b));

        private static bool TryLength(VisualElement e, string property, float reference, out float value)
        {
            if (e.Inline.TryGet(property, out StyleLength v) && !(v.value.unit == LengthUnit.Percent && float.IsNaN(reference)))
            {
                value = v.value.Resolve(reference);
                return true;
            }
            value = 0;
            return false;
        }

        private static float Length(VisualElement e, string property, float reference)
            => TryLength(e, property, reference, out float v) ? v : 0;

        private static float Float(VisualElement e, string property, float fallback)
            => e.Inline.TryGet(property, out StyleFloat v) ? v.value : fallback;

        private static T Enum<T>(VisualElement e, string property, T fallback) where T : struct, IConvertible
            => e.Inline.TryGet(property, out StyleEnum<T> v) ? v.value : fallback;

        private static bool Hidden(VisualElement e) => Enum(e, nameof(IStyle.display), DisplayStyle.Flex) == DisplayStyle.None;

        private static bool Absolute(VisualElement e) => Enum(e, nameof(IStyle.position), Position.Relative) == Position.Absolute;

        private static bool IsRow(VisualElement e)
        {
            FlexDirection d = Enum(e, nameof(IStyle.flexDirection), FlexDirection.Column);
            return d == FlexDirection.Row || d == FlexDirection.RowReverse;
        }

        private static bool IsReverse(VisualElement e)
        {
            FlexDirection d = Enum(e, nameof(IStyle.flexDirection), FlexDirection.Column);
            return d == FlexDirection.RowReverse || d == FlexDirection.ColumnReverse;
        }

        private static float HorizontalInset(VisualElement e, float reference)
            => Length(e, nameof(IStyle.paddingLeft), reference) + Length(e, nameof(IStyle.paddingRight), reference) + Float(e, nameof(IStyle.borderLeftWidth), 0) + Float(e, nameof(IStyle.borderRightWidth), 0);

        private static float VerticalInset(VisualElement e, float reference)
            => Length(e, nameof(IStyle.paddingTop), reference) + Length(e, nameof(IStyle.paddingBottom), reference) + Float(e, nameof(IStyle.borderTopWidth), 0) + Float(e, nameof(IStyle.borderBottomWidth), 0);

        private static float Clamp(VisualElement e, float value, string min, string max, float reference)
        {
            if (TryLength(e, max, reference, out float hi))
                value = Math.Min(value, hi);
            if (TryLength(e, min, reference, out float lo))
                value = Math.Max(value, lo);
            return Math.Max(0, value);
        }

        private static Align AlignOf(VisualElement child, VisualElement parent)
        {
            Align self = Enum(child, nameof(IStyle.alignSelf), Align.Auto);
            return self != Align.Auto ? self : Enum(parent, nameof(IStyle.alignItems), Align.Stretch);
        }

        private static IEnumerable<VisualElement> Flow(VisualElement e)
        {
            foreach (VisualElement child in e.ChildList)
                if (!Hidden(child) && !Absolute(child))
                    yield return child;
        }

        private static float NaturalWidth(VisualElement e, Pass pass)
        {
            if (Hidden(e))
                return 0;
            if (pass.Widths.TryGetValue(e, out float cached))
                return cached;
            float result;
            if (TryLength(e, nameof(IStyle.width), float.NaN, out float fixedWidth))
                result = fixedWidth;
            else
            {
                bool row = IsRow(e);
                float children = 0;
                foreach (VisualElement child in Flow(e))
                {
                    float w = NaturalWidth(child, pass) + Length(child, nameof(IStyle.marginLeft), float.NaN) + Length(child, nameof(IStyle.marginRight), float.NaN);
                    children = row ? children + w : Math.Max(children, w);
                }
                result = Math.Max(children, e.MeasureContent(float.PositiveInfinity).x) + HorizontalInset(e, float.NaN);
            }
            result = Clamp(e, result, nameof(IStyle.minWidth), nameof(IStyle.maxWidth), float.NaN);
            pass.Widths[e] = result;
            return result;
        }

        private static float NaturalHeight(VisualElement e, float width, Pass pass)
        {
            if (Hidden(e))
                return 0;
            if (pass.Heights.TryGetValue((e, width), out float cached))
                return cached;
            float result;
            if (TryLength(e, nameof(IStyle.height), float.NaN, out float fixedHeight))
                result = fixedHeight;
            else
            {
                float innerWidth = Math.Max(0, width - HorizontalInset(e, width));
                float children = 0;
                if (e is ScrollViewport viewport)
                {
                    foreach (VisualElement child in Flow(e))
                        children = Math.Max(children, NaturalHeight(child, viewport.Owner.mode == ScrollViewMode.Horizontal ? NaturalWidth(child, pass) : innerWidth, pass));
                }
                else if (IsRow(e))
                {
                    List<Item> items = Line(e, true, innerWidth, float.NaN, pass);
                    foreach (Item item in items)
                        children = Math.Max(children, NaturalHeight(item.Element, item.Main, pass) + item.CrossMarginStart + item.CrossMarginEnd);
                }
                else
                {
                    foreach (VisualElement child in Flow(e))
                    {
                        float ml = Length(child, nameof(IStyle.marginLeft), innerWidth), mr = Length(child, nameof(IStyle.marginRight), innerWidth);
                        float childWidth = CrossSize(child, e, innerWidth - ml - mr, innerWidth, nameof(IStyle.width), pass);
                        children += NaturalHeight(child, childWidth, pass) + Length(child, nameof(IStyle.marginTop), innerWidth) + Length(child, nameof(IStyle.marginBottom), innerWidth);
                    }
                }
                result = Math.Max(children, e.MeasureContent(innerWidth).y) + VerticalInset(e, width);
            }
            result = Clamp(e, result, nameof(IStyle.minHeight), nameof(IStyle.maxHeight), float.NaN);
            pass.Heights[(e, width)] = result;
            return result;
        }

        private static float CrossSize(VisualElement child, VisualElement parent, float available, float reference, string property, Pass pass)
        {
            string min = property == nameof(IStyle.width) ? nameof(IStyle.minWidth) : nameof(IStyle.minHeight);
            string max = property == nameof(IStyle.width) ? nameof(IStyle.maxWidth) : nameof(IStyle.maxHeight);
            float size;
            if (TryLength(child, property, reference, out float set))
                size = set;
            else if (AlignOf(child, parent) == Align.Stretch && !float.IsNaN(available))
                size = available;
            else if (property == nameof(IStyle.width))
                size = float.IsNaN(available) ? NaturalWidth(child, pass) : Math.Min(NaturalWidth(child, pass), available);
            else
                return float.NaN;
            return Clamp(child, size, min, max, reference);
        }

        /// <summary>
        /// flexWrap is never read here, so a Wrap style still keeps every child on this one line,
        /// where Unity would move overflowing children onto new lines.
        /// </summary>
        private static List<Item> Line(VisualElement e, bool row, float innerWidth, float innerHeight, Pass pass)
        {
            List<Item> items = new();
            float mainAvailable = row ? innerWidth : innerHeight;
            foreach (VisualElement child in Flow(e))
            {
                Item item = new Item { Element = child };
                item.MarginStart = Length(child, row ? nameof(IStyle.marginLeft) : nameof(IStyle.marginTop), innerWidth);
                item.MarginEnd = Length(child, row ? nameof(IStyle.marginRight) : nameof(IStyle.marginBottom), innerWidth);
                item.CrossMarginStart = Length(child, row ? nameof(IStyle.marginTop) : nameof(IStyle.marginLeft), innerWidth);
                item.CrossMarginEnd = Length(child, row ? nameof(IStyle.marginBottom) : nameof(IStyle.marginRight), innerWidth);
                item.Grow = Float(child, nameof(IStyle.flexGrow), 0);
                item.Shrink = Float(child, nameof(IStyle.flexShrink), 1);
                string mainProperty = row ? nameof(IStyle.width) : nameof(IStyle.height);
                if (!row)
                    item.Cross = CrossSize(child, e, innerWidth - item.CrossMarginStart - item.CrossMarginEnd, innerWidth, nameof(IStyle.width), pass);
                if (TryLength(child, nameof(IStyle.flexBasis), mainAvailable, out float basis))
                    item.Main = basis;
                else if (TryLength(child, mainProperty, mainAvailable, out float set))
                    item.Main = set;
                else
                    item.Main = row ? NaturalWidth(child, pass) : NaturalHeight(child, item.Cross, pass);
                item.MinMain = TryLength(child, row ? nameof(IStyle.minWidth) : nameof(IStyle.minHeight), mainAvailable, out float min) ? min
                    : child is TextElement || child is Image ? item.Main : 0;
                item.MaxMain = TryLength(child, row ? nameof(IStyle.maxWidth) : nameof(IStyle.maxHeight), mainAvailable, out float max) ? max : float.PositiveInfinity;
                item.Main = Math.Clamp(item.Main, item.MinMain, Math.Max(item.MinMain, item.MaxMain));
                items.Add(item);
            }
            if (float.IsNaN(mainAvailable))
                return items;
            float used = 0, grow = 0, shrink = 0;
            foreach (Item item in items)
            {
                used += item.Main + item.MarginStart + item.MarginEnd;
                grow += item.Grow;
                shrink += item.Shrink * item.Main;
            }
            float free = mainAvailable - used;
            if (free > 0 && grow > 0)
            {
                foreach (Item item in items)
                    item.Main = Math.Min(item.MaxMain, item.Main + free * item.Grow / grow);
            }
            else if (free < 0 && shrink > 0)
            {
                foreach (Item item in items)
                    item.Main = Math.Max(item.MinMain, Math.Max(0, item.Main + free * item.Shrink * item.Main / shrink));
            }
            return items;
        }

        private static void Place(VisualElement e, Rect local, Vector2 parentOrigin, Pass pass)
        {
            Translate translate = e.Inline.TryGet(nameof(IStyle.translate), out StyleTranslate t) ? t.value : Translate.None();
            // Only translate is added along the chain of parents; scale, rotate and transform
            // origin are ignored, unlike Unity's worldBound, which applies each element's full
            // transform.
            Rect world = new Rect(parentOrigin.x + local.x + translate.x.Resolve(local.width), parentOrigin.y + local.y + translate.y.Resolve(local.height), local.width, local.height);
            Rect old = e.RawLayout;
            e.SetComputedGeometry(local, world);
            if (!Same(old, local))
                pass.Changed.Add((e, old, local));
            if (Hidden(e))
            {
                foreach (VisualElement child in e.ChildList)
                    Place(child, new Rect(0, 0, 0, 0), new Vector2(world.x, world.y), pass);
                return;
            }
            LayoutChildren(e, local.width, local.height, new Vector2(world.x, world.y), pass);
        }

        private static void LayoutChildren(VisualElement e, float width, float height, Vector2 origin, Pass pass)
        {
            float left = Length(e, nameof(IStyle.paddingLeft), width) + Float(e, nameof(IStyle.borderLeftWidth), 0);
            float top = Length(e, nameof(IStyle.paddingTop), width) + Float(e, nameof(IStyle.borderTopWidth), 0);
            float innerWidth = Math.Max(0, width - HorizontalInset(e, width));
            float innerHeight = Math.Max(0, height - VerticalInset(e, width));

            foreach (VisualElement child in e.ChildList)
            {
                if (Hidden(child))
                    Place(child, new Rect(0, 0, 0, 0), origin, pass);
                else if (Absolute(child))
                    PlaceAbsolute(child, width, height, left, top, origin, pass);
            }

            if (e is ScrollViewport viewport)
            {
                Vector2 offset = viewport.Owner.scrollOffset;
                foreach (VisualElement child in Flow(e))
                {
                    ScrollViewMode mode = viewport.Owner.mode;
                    float w = mode == ScrollViewMode.Vertical ? innerWidth : Math.Max(innerWidth, NaturalWidth(child, pass));
                    float h = mode == ScrollViewMode.Horizontal ? innerHeight : Math.Max(innerHeight, NaturalHeight(child, w, pass));
                    // Unity scrolls by moving the content container's transform and leaves its
                    // layout rect alone; this stub subtracts scrollOffset from the child's layout
                    // rect instead, so each scroll changes layout and is reported in Changed.
                    Place(child, new Rect(left - offset.x, top - offset.y, w, h), origin, pass);
                }
                return;
            }

            bool row = IsRow(e);
            List<Item> items = Line(e, row, innerWidth, innerHeight, pass);
            if (IsReverse(e))
                items.Reverse();
            float mainAvailable = row ? innerWidth : innerHeight;
            float crossAvailable = row ? innerHeight : innerWidth;
            float used = 0;
            foreach (Item item in items)
                used += item.Main + item.MarginStart + item.MarginEnd;
            float free = Math.Max(0, mainAvailable - used);
            float position = 0, gap = 0;
            switch (Enum(e, nameof(IStyle.justifyContent), Justify.FlexStart))
            {
                case Justify.Center: position = free / 2; break;
                case Justify.FlexEnd: position = free; break;
                case Justify.SpaceBetween: gap = items.Count > 1 ? free / (items.Count - 1) : 0; break;
                case Justify.SpaceAround: gap = items.Count > 0 ? free / items.Count : 0; position = gap / 2; break;
                case Justify.SpaceEvenly: gap = free / (items.Count + 1); position = gap; break;
            }
            foreach (Item item in items)
            {
                float main = item.Main;
                float cross;
                if (row)
                {
                    cross = CrossSize(item.Element, e, crossAvailable - item.CrossMarginStart - item.CrossMarginEnd, innerHeight, nameof(IStyle.height), pass);
                    if (float.IsNaN(cross))
                        cross = NaturalHeight(item.Element, main, pass);
                }
                else
                    cross = item.Cross;
                float crossPosition = item.CrossMarginStart;
                switch (AlignOf(item.Element, e))
                {
                    case Align.Center: crossPosition = (crossAvailable - cross) / 2; break;
                    case Align.FlexEnd: crossPosition = crossAvailable - cross - item.CrossMarginEnd; break;
                }
                position += item.MarginStart;
                Rect local = row
                    ? new Rect(left + position, top + crossPosition, main, cross)
                    : new Rect(left + crossPosition, top + position, cross, main);
                local.x += TryLength(item.Element, nameof(IStyle.left), width, out float dx) ? dx : -Length(item.Element, nameof(IStyle.right), width);
                local.y += TryLength(item.Element, nameof(IStyle.top), height, out float dy) ? dy : -Length(item.Element, nameof(IStyle.bottom), height);
                Place(item.Element, local, origin, pass);
                position += main + item.MarginEnd + gap;
            }
        }

        private static void PlaceAbsolute(VisualElement child, float width, float height, float left, float top, Vector2 origin, Pass pass)
        {
            bool hasLeft = TryLength(child, nameof(IStyle.left), width, out float l);
            bool hasRight = TryLength(child, nameof(IStyle.right), width, out float r);
            bool hasTop = TryLength(child, nameof(IStyle.top), height, out float t);
            bool hasBottom = TryLength(child, nameof(IStyle.bottom), height, out float b);
            float ml = Length(child, nameof(IStyle.marginLeft), width), mr = Length(child, nameof(IStyle.marginRight), width);
            float mt = Length(child, nameof(IStyle.marginTop), width), mb = Length(child, nameof(IStyle.marginBottom), width);
            float w = TryLength(child, nameof(IStyle.width), width, out float setWidth) ? setWidth
                : hasLeft && hasRight ? width - l - r - ml - mr
                : NaturalWidth(child, pass);
            w = Clamp(child, w, nameof(IStyle.minWidth), nameof(IStyle.maxWidth), width);
            float h = TryLength(child, nameof(IStyle.height), height, out float setHeight) ? setHeight
                : hasTop && hasBottom ? height - t - b - mt - mb
                : NaturalHeight(child, w, pass);
            h = Clamp(child, h, nameof(IStyle.minHeight), nameof(IStyle.maxHeight), height);
            float x = hasLeft ? l + ml : hasRight ? width - r - mr - w : left + ml;
            float y = hasTop ? t + mt : hasBottom ? height - b - mb - h : top + mt;
            Place(child, new Rect(x, y, w, h), origin, pass);
        }
    }
}
