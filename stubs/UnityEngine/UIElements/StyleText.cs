// Stands in for Unity UI Toolkit's reading of USS property text (a UXML style="..." attribute) into an element's inline style.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine.UIElements
{
    internal static class StyleText
    {
        internal static void ApplyDeclarations(IStyle s, string declarations, string basePath)
        {
            if (string.IsNullOrWhiteSpace(declarations))
                return;
            foreach (string declaration in declarations.Split(';'))
            {
                int colon = declaration.IndexOf(':');
                if (colon <= 0)
                    continue;
                Apply(s, declaration.Substring(0, colon).Trim().ToLowerInvariant(), declaration.Substring(colon + 1).Trim(), basePath);
            }
        }

        private static void Apply(IStyle s, string property, string value, string basePath)
        {
            string[] parts = value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // Any property name not listed in this switch, such as the per-corner border radii,
            // letter-spacing or transition, is ignored without error, while Unity's USS reader
            // supports those properties.
            switch (property)
            {
                case "display": s.display = Keyword(value) ?? new StyleEnum<DisplayStyle>(value == "none" ? DisplayStyle.None : DisplayStyle.Flex); break;
                case "visibility": s.visibility = Keyword(value) ?? new StyleEnum<Visibility>(value == "hidden" ? Visibility.Hidden : Visibility.Visible); break;
                case "opacity": s.opacity = Number(value); break;
                case "width": s.width = LengthOf(value); break;
                case "height": s.height = LengthOf(value); break;
                case "min-width": s.minWidth = LengthOf(value); break;
                case "min-height": s.minHeight = LengthOf(value); break;
                case "max-width": s.maxWidth = LengthOf(value); break;
                case "max-height": s.maxHeight = LengthOf(value); break;
                case "flex-grow": s.flexGrow = Number(value); break;
                case "flex-shrink": s.flexShrink = Number(value); break;
                case "flex-basis": s.flexBasis = LengthOf(value); break;
                case "flex":
                    if (parts.Length > 0) s.flexGrow = Number(parts[0]);
                    if (parts.Length > 1) s.flexShrink = Number(parts[1]);
                    if (parts.Length > 2) s.flexBasis = LengthOf(parts[2]);
                    break;
                case "flex-direction": s.flexDirection = EnumOf<FlexDirection>(value); break;
                case "flex-wrap": s.flexWrap = EnumOf<Wrap>(value); break;
                case "position": s.position = EnumOf<Position>(value); break;
                case "left": s.left = LengthOf(value); break;
                case "top": s.top = LengthOf(value); break;
                case "right": s.right = LengthOf(value); break;
                case "bottom": s.bottom = LengthOf(value); break;
                case "margin-left": s.marginLeft = LengthOf(value); break;
                case "margin-top": s.marginTop = LengthOf(value); break;
                case "margin-right": s.marginRight = LengthOf(value); break;
                case "margin-bottom": s.marginBottom = LengthOf(value); break;
                case "margin":
                    Box(parts, v => s.marginTop = v, v => s.marginRight = v, v => s.marginBottom = v, v => s.marginLeft = v);
                    break;
                case "padding-left": s.paddingLeft = LengthOf(value); break;
                case "padding-top": s.paddingTop = LengthOf(value); break;
                case "padding-right": s.paddingRight = LengthOf(value); break;
                case "padding-bottom": s.paddingBottom = LengthOf(value); break;
                case "padding":
                    Box(parts, v => s.paddingTop = v, v => s.paddingRight = v, v => s.paddingBottom = v, v => s.paddingLeft = v);
                    break;
                case "border-width":
                    Box(parts, v => s.borderTopWidth = v.value.value, v => s.borderRightWidth = v.value.value, v => s.borderBottomWidth = v.value.value, v => s.borderLeftWidth = v.value.value);
                    break;
                // Number accepts only a bare number, so a value such as 2px does not parse and
                // leaves this width unset, although USS accepts px here; the border-width
                // shorthand goes through LengthOf and does accept px.
                case "border-left-width": s.borderLeftWidth = Number(value); break;
                case "border-top-width": s.borderTopWidth = Number(value); break;
                case "border-right-width": s.borderRightWidth = Number(value); break;
                case "border-bottom-width": s.borderBottomWidth = Number(value); break;
                case "border-color":
                    if (TryColor(value, out Color border))
                        s.borderTopColor = s.borderRightColor = s.borderBottomColor = s.borderLeftColor = border;
                    break;
                case "border-radius":
                    Box(parts, v => s.borderTopLeftRadius = v, v => s.borderTopRightRadius = v, v => s.borderBottomRightRadius = v, v => s.borderBottomLeftRadius = v);
                    break;
                case "background-color":
                    if (TryColor(value, out Color background))
                        s.backgroundColor = background;
                    break;
                case "color":
                    if (TryColor(value, out Color color))
                        s.color = color;
                    break;
                case "font-size": s.fontSize = LengthOf(value); break;
                case "background-image":
                    s.backgroundImage = value == "none" ? new StyleBackground(StyleKeyword.None) : Asset<Texture2D>(value, basePath) is Texture2D texture ? new StyleBackground(texture) : new StyleBackground(StyleKeyword.Null);
                    break;
                case "-unity-font":
                    if (Asset<Font>(value, basePath) is Font font)
                        s.unityFontDefinition = FontDefinition.FromFont(font);
                    break;
                case "-unity-font-definition":
                    if (Asset<Font>(value, basePath) is Font definition)
                        s.unityFontDefinition = FontDefinition.FromFont(definition);
                    break;
                case "white-space": s.whiteSpace = value == "nowrap" ? WhiteSpace.NoWrap : WhiteSpace.Normal; break;
                case "overflow": s.overflow = value == "hidden" ? Overflow.Hidden : Overflow.Visible; break;
                case "align-items": s.alignItems = AlignOf(value); break;
                case "align-self": s.alignSelf = AlignOf(value); break;
                case "justify-content": s.justifyContent = EnumOf<Justify>(value); break;
                case "-unity-text-align": s.unityTextAlign = EnumOf<TextAnchor>(value); break;
                case "-unity-font-style": s.unityFontStyleAndWeight = EnumOf<FontStyle>(value); break;
                case "translate":
                    s.translate = new Translate(parts.Length > 0 ? LengthOf(parts[0]).value : 0, parts.Length > 1 ? LengthOf(parts[1]).value : 0);
                    break;
                case "rotate":
                    // Only the deg suffix is removed, so a value in rad, grad or turn does not
                    // parse as a number, although USS accepts those angle units.
                    s.rotate = new Rotate(new Angle(Number(value.Replace("deg", string.Empty)).value));
                    break;
            }
        }

        private static T Asset<T>(string value, string basePath) where T : Object
        {
            int open = value.IndexOf('('), close = value.LastIndexOf(')');
            if (open < 0 || close < open)
                return null;
            string path = value.Substring(open + 1, close - open - 1).Trim().Trim('"', '\'');
            if (value.StartsWith("resource", StringComparison.Ordinal))
                return Resources.Load<T>(path);
            if (path.StartsWith("project://database/", StringComparison.Ordinal))
                path = path.Substring("project://database/".Length);
            int cut = path.IndexOfAny(new[] { '?', '#' });
            if (cut >= 0)
                path = path.Substring(0, cut);
            path = Uri.UnescapeDataString(path);
            if (!Path.IsPathRooted(path) && basePath != null)
                path = Path.Combine(Path.GetDirectoryName(basePath), path);
            if (!File.Exists(path))
                return null;
            // Only Texture2D files are read from disk; any other type, including the Font
            // requested by -unity-font and -unity-font-definition, gives null for a url() path, so
            // those two properties are set only through resource().
            if (typeof(T) == typeof(Texture2D))
            {
                Texture2D texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(path) };
                return texture.LoadImage(File.ReadAllBytes(path)) ? texture as T : null;
            }
            return null;
        }

        private static StyleKeyword? Keyword(string value) => value switch
        {
            "auto" => StyleKeyword.Auto,
            "initial" => StyleKeyword.Initial,
            _ => null
        };

        private static StyleFloat Number(string value)
            => float.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : new StyleFloat(StyleKeyword.Null);

        internal static StyleLength LengthOf(string value)
        {
            value = value.Trim();
            if (value == "auto")
                return StyleKeyword.Auto;
            if (value == "none")
                return StyleKeyword.None;
            if (value == "initial")
                return StyleKeyword.Initial;
            bool percent = value.EndsWith("%", StringComparison.Ordinal);
            string number = percent ? value.TrimEnd('%') : value.EndsWith("px", StringComparison.Ordinal) ? value.Substring(0, value.Length - 2) : value;
            return float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)
                ? new Length(f, percent ? LengthUnit.Percent : LengthUnit.Pixel)
                : new StyleLength(StyleKeyword.Null);
        }

        private static void Box(string[] parts, Action<StyleLength> top, Action<StyleLength> right, Action<StyleLength> bottom, Action<StyleLength> left)
        {
            if (parts.Length == 0)
                return;
            StyleLength t = LengthOf(parts[0]);
            StyleLength r = parts.Length > 1 ? LengthOf(parts[1]) : t;
            StyleLength b = parts.Length > 2 ? LengthOf(parts[2]) : t;
            StyleLength l = parts.Length > 3 ? LengthOf(parts[3]) : r;
            top(t);
            right(r);
            bottom(b);
            left(l);
        }

        private static StyleEnum<T> EnumOf<T>(string value) where T : struct, IConvertible
            => Enum.TryParse(value.Replace("-", string.Empty), true, out T parsed) ? parsed : new StyleEnum<T>(StyleKeyword.Null);

        private static StyleEnum<Align> AlignOf(string value) => value switch
        {
            "flex-start" => Align.FlexStart,
            "flex-end" => Align.FlexEnd,
            "center" => Align.Center,
            "stretch" => Align.Stretch,
            "auto" => Align.Auto,
            _ => new StyleEnum<Align>(StyleKeyword.Null)
        };

        private static bool TryHex(string hex, out Color color)
        {
            color = default;
            if (hex.Length == 3 || hex.Length == 4)
                hex = string.Concat(Array.ConvertAll(hex.ToCharArray(), c => new string(c, 2)));
            if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v))
                return false;
            if (hex.Length == 6)
                v = (v << 8) | 0xFF;
            color = new Color(((v >> 24) & 0xFF) / 255f, ((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f);
            return true;
        }

        internal static bool TryColor(string value, out Color color)
        {
            value = value.Trim().ToLowerInvariant();
            color = default;
            // Only these six color names are known; any other CSS color keyword, which USS
            // accepts, makes TryColor return false and leaves the color property unset.
            switch (value)
            {
                case "transparent": color = new Color(0, 0, 0, 0); return true;
                case "white": color = new Color(1, 1, 1, 1); return true;
                case "black": color = new Color(0, 0, 0, 1); return true;
                case "red": color = new Color(1, 0, 0, 1); return true;
                case "green": color = new Color(0, 0.5f, 0, 1); return true;
                case "blue": color = new Color(0, 0, 1, 1); return true;
            }
            if (value.StartsWith("#", StringComparison.Ordinal))
                return TryHex(value.Substring(1), out color);
            if (value.StartsWith("rgb", StringComparison.Ordinal))
            {
                int open = value.IndexOf('('), close = value.IndexOf(')');
                if (open < 0 || close < open)
                    return false;
                string[] channels = value.Substring(open + 1, close - open - 1).Split(',');
                if (channels.Length < 3)
                    return false;
                float[] c = new float[4] { 0, 0, 0, 1 };
                for (int i = 0; i < Math.Min(4, channels.Length); i++)
                    if (!float.TryParse(channels[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out c[i]))
                        return false;
                color = new Color(c[0] / 255f, c[1] / 255f, c[2] / 255f, c[3]);
                return true;
            }
            return false;
        }
    }
}
