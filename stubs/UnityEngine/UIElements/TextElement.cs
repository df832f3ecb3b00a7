// Stands in for Unity UI Toolkit's TextElement, Label and Button (clicked on click and on navigation submit), with text sized by an estimate from the font size.
using System;
using System.Text.RegularExpressions;

namespace UnityEngine.UIElements
{
    public class TextElement : VisualElement
    {
        public static readonly string ussClassName = "unity-text-element";

        private static readonly Regex RichTextTag = new Regex("<[^<>]*>", RegexOptions.Compiled);

        private string _text = string.Empty;

        public TextElement()
        {
            AddToClassList(ussClassName);
        }

        public virtual string text
        {
            get => _text;
            set
            {
                value ??= string.Empty;
                if (_text == value)
                    return;
                _text = value;
                MarkLayoutDirty();
            }
        }

        public bool enableRichText { get; set; } = true;

        public Vector2 MeasureTextSize(string textToMeasure, float width, MeasureMode widthMode, float height, MeasureMode heightMode)
        {
            Vector2 size = EstimateText(textToMeasure, widthMode == MeasureMode.Undefined ? float.PositiveInfinity : width);
            if (widthMode == MeasureMode.Exactly)
                size.x = width;
            if (heightMode == MeasureMode.Exactly)
                size.y = height;
            else if (heightMode == MeasureMode.AtMost)
                size.y = Math.Min(size.y, height);
            return size;
        }

        internal override Vector2 MeasureContent(float availableWidth) => EstimateText(text, availableWidth);

        internal Vector2 EstimateText(string value, float availableWidth)
        {
            if (string.IsNullOrEmpty(value))
                return Vector2.zero;
            if (enableRichText)
                value = RichTextTag.Replace(value, string.Empty);
            float fontSize = resolvedStyle.fontSize;
            // Sizes use fixed ratios of the font size, 0.55 per character and 1.3 per line, unlike
            // Unity, which measures with the font's glyph metrics; at 20px "Hello" gives 55 by 26.
            float charWidth = fontSize * 0.55f;
            float lineHeight = fontSize * 1.3f;
            bool wrap = resolvedStyle.whiteSpace == WhiteSpace.Normal && !float.IsInfinity(availableWidth) && !float.IsNaN(availableWidth) && availableWidth > 0;
            float width = 0;
            int lines = 0;
            foreach (string line in value.Split('\n'))
            {
                float lineWidth = line.Length * charWidth;
                if (wrap && lineWidth > availableWidth)
                {
                    lines += (int)Math.Ceiling(lineWidth / availableWidth);
                    width = availableWidth;
                }
                else
                {
                    lines++;
                    width = Math.Max(width, lineWidth);
                }
            }
            return new Vector2(width, lines * lineHeight);
        }
    }

    public class Label : TextElement
    {
        public new static readonly string ussClassName = "unity-label";

        public Label() : this(string.Empty)
        {
        }

        public Label(string text)
        {
            AddToClassList(ussClassName);
            this.text = text;
        }
    }

    /// <summary>
    /// Unlike Unity's Clickable, this is no pointer manipulator: clicked fires only when Button
    /// calls Invoke.
    /// </summary>
    public class Clickable
    {
        public Clickable(Action handler)
        {
            if (handler != null)
                clicked += handler;
        }

        public event Action clicked;

        internal void Invoke() => clicked?.Invoke();
    }

    public class Button : TextElement
    {
        public new static readonly string ussClassName = "unity-button";

        public Button() : this(null)
        {
        }

        public Button(Action clickEvent)
        {
            AddToClassList(ussClassName);
            focusable = true;
            tabIndex = 0;
            clickable = new Clickable(clickEvent);
            RegisterCallback<ClickEvent>(OnClick);
            RegisterCallback<NavigationSubmitEvent>(OnSubmit);
        }

        private void OnClick(ClickEvent evt) => clickable?.Invoke();

        private void OnSubmit(NavigationSubmitEvent evt) => clickable?.Invoke();

        public Clickable clickable { get; set; }

        public event Action clicked
        {
            add
            {
                clickable ??= new Clickable(null);
                clickable.clicked += value;
            }
            remove
            {
                if (clickable != null)
                    clickable.clicked -= value;
            }
        }
    }
}
