// Stands in for Unity UI Toolkit's value fields: INotifyValueChanged, BaseField<T> (ChangeEvent<T> sent when the value changes), TextField, IntegerField, Toggle, Slider/SliderInt, PopupField/DropdownField, ProgressBar, Foldout.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.UIElements
{
    public interface INotifyValueChanged<T>
    {
        T value { get; set; }
        void SetValueWithoutNotify(T newValue);
    }

    public static class INotifyValueChangedExtensions
    {
        public static bool RegisterValueChangedCallback<T>(this INotifyValueChanged<T> control, EventCallback<ChangeEvent<T>> callback)
        {
            if (control is not CallbackEventHandler handler)
                return false;
            handler.RegisterCallback(callback);
            return true;
        }

        public static bool UnregisterValueChangedCallback<T>(this INotifyValueChanged<T> control, EventCallback<ChangeEvent<T>> callback)
        {
            if (control is not CallbackEventHandler handler)
                return false;
            handler.UnregisterCallback(callback);
            return true;
        }
    }

    public abstract class BaseField<TValueType> : VisualElement, INotifyValueChanged<TValueType>
    {
        public static readonly string ussClassName = "unity-base-field";
        public static readonly string labelUssClassName = ussClassName + "__label";
        public static readonly string inputUssClassName = ussClassName + "__input";

        private TValueType _value;
        private string _label;

        protected BaseField(string label, VisualElement visualInput)
        {
            AddToClassList(ussClassName);
            focusable = true;
            tabIndex = 0;
            style.flexDirection = FlexDirection.Row;
            labelElement = new Label();
            labelElement.AddToClassList(labelUssClassName);
            hierarchy.Add(labelElement);
            this.visualInput = visualInput ?? new VisualElement();
            this.visualInput.AddToClassList(inputUssClassName);
            this.visualInput.style.flexGrow = 1;
            hierarchy.Add(this.visualInput);
            this.label = label;
        }

        public Label labelElement { get; }
        protected internal VisualElement visualInput { get; }

        public string label
        {
            get => _label;
            set
            {
                _label = value;
                labelElement.text = value ?? string.Empty;
                labelElement.style.display = string.IsNullOrEmpty(value) ? DisplayStyle.None : DisplayStyle.Flex;
            }
        }

        protected TValueType rawValue => _value;

        public virtual TValueType value
        {
            get => _value;
            set
            {
                if (EqualityComparer<TValueType>.Default.Equals(_value, value))
                    return;
                TValueType previous = _value;
                SetValueWithoutNotify(value);
                if (panel == null || EqualityComparer<TValueType>.Default.Equals(previous, _value))
                    return;
                using ChangeEvent<TValueType> evt = ChangeEvent<TValueType>.GetPooled(previous, _value);
                evt.target = this;
                SendEvent(evt);
            }
        }

        public virtual void SetValueWithoutNotify(TValueType newValue)
        {
            _value = newValue;
            UpdateDisplay();
        }

        internal virtual void UpdateDisplay()
        {
        }
    }

    public abstract class TextInputBaseField<TValueType> : BaseField<TValueType>
    {
        private readonly TextElement _display;
        private readonly char _maskChar;
        private bool _isPasswordField;

        protected TextInputBaseField(string label, int maxLength, char maskChar) : base(label, new VisualElement())
        {
            this.maxLength = maxLength;
            _maskChar = maskChar;
            _display = new TextElement { pickingMode = PickingMode.Ignore };
            visualInput.Add(_display);
            RegisterCallback<KeyDownEvent>(OnKeyDown);
        }

        public int maxLength { get; set; }
        public bool isReadOnly { get; set; }

        public bool isPasswordField
        {
            get => _isPasswordField;
            set
            {
                _isPasswordField = value;
                UpdateDisplay();
            }
        }

        public virtual string text
        {
            get => ValueToText(rawValue);
            set => this.value = TextToValue(value ?? string.Empty);
        }

        protected abstract string ValueToText(TValueType value);
        protected abstract TValueType TextToValue(string text);

        internal virtual bool AcceptsNewLine => false;

        internal override void UpdateDisplay()
        {
            string shown = ValueToText(rawValue) ?? string.Empty;
            _display.text = _isPasswordField ? new string(_maskChar, shown.Length) : shown;
        }

        /// <summary>
        /// Only appends a typed character at the end or removes the last one on Backspace, with no
        /// caret, selection, Delete or clipboard as in Unity's text fields.
        /// </summary>
        private void OnKeyDown(KeyDownEvent evt)
        {
            if (isReadOnly || !enabledInHierarchy)
                return;
            string current = text ?? string.Empty;
            if (evt.keyCode == KeyCode.Backspace)
            {
                if (current.Length > 0)
                    text = current.Substring(0, current.Length - 1);
                return;
            }
            char c = evt.character;
            if (c == '\0' || (char.IsControl(c) && !(c == '\n' && AcceptsNewLine)))
                return;
            if (maxLength >= 0 && current.Length >= maxLength)
                return;
            text = current + c;
        }
    }

    public class TextField : TextInputBaseField<string>
    {
        public new static readonly string ussClassName = "unity-text-field";

        public TextField() : this(null)
        {
        }

        public TextField(string label) : this(label, -1, false, false, '*')
        {
        }

        public TextField(string label, int maxLength, bool multiline, bool isPasswordField, char maskChar) : base(label, maxLength, maskChar)
        {
            AddToClassList(ussClassName);
            this.multiline = multiline;
            this.isPasswordField = isPasswordField;
            SetValueWithoutNotify(string.Empty);
        }

        public bool multiline { get; set; }

        internal override bool AcceptsNewLine => multiline;

        public override string value
        {
            get => base.value;
            set => base.value = Clip(value);
        }

        public override void SetValueWithoutNotify(string newValue) => base.SetValueWithoutNotify(Clip(newValue));

        private string Clip(string v)
        {
            v ??= string.Empty;
            if (!multiline)
                v = v.Replace("\n", string.Empty);
            return maxLength >= 0 && v.Length > maxLength ? v.Substring(0, maxLength) : v;
        }

        protected override string ValueToText(string v) => v;
        protected override string TextToValue(string t) => t;
    }

    public class IntegerField : TextInputBaseField<int>
    {
        public new static readonly string ussClassName = "unity-integer-field";

        public IntegerField() : this(null)
        {
        }

        public IntegerField(string label, int maxLength = 1000) : base(label, maxLength, '*')
        {
            AddToClassList(ussClassName);
            SetValueWithoutNotify(0);
        }

        protected override string ValueToText(int v) => v.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Accepts plain integers only: empty text or a lone minus gives 0, and anything else keeps
        /// the old value, whereas Unity's integer field also evaluates math expressions.
        /// </summary>
        protected override int TextToValue(string t)
            => int.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out int parsed) ? parsed : t.Length == 0 || t == "-" ? 0 : rawValue;
    }

    public class Toggle : BaseField<bool>
    {
        public new static readonly string ussClassName = "unity-toggle";
        public new static readonly string inputUssClassName = ussClassName + "__input";
        public static readonly string checkmarkUssClassName = ussClassName + "__checkmark";
        public static readonly string checkedUssClassName = "unity-toggle--checked";

        private readonly Label _text;

        public Toggle() : this(null)
        {
        }

        public Toggle(string label) : base(label, new VisualElement())
        {
            AddToClassList(ussClassName);
            visualInput.AddToClassList(inputUssClassName);
            visualInput.style.flexDirection = FlexDirection.Row;
            VisualElement checkmark = new VisualElement { pickingMode = PickingMode.Ignore };
            checkmark.AddToClassList(checkmarkUssClassName);
            visualInput.Add(checkmark);
            _text = new Label { pickingMode = PickingMode.Ignore };
            _text.style.display = DisplayStyle.None;
            visualInput.Add(_text);
            RegisterCallback<ClickEvent>(_ => Flip());
            RegisterCallback<NavigationSubmitEvent>(_ => Flip());
        }

        public string text
        {
            get => _text.text;
            set
            {
                _text.text = value;
                _text.style.display = string.IsNullOrEmpty(value) ? DisplayStyle.None : DisplayStyle.Flex;
            }
        }

        private void Flip()
        {
            if (enabledInHierarchy)
                value = !value;
        }

        internal override void UpdateDisplay() => EnableInClassList(checkedUssClassName, rawValue);
    }

    public enum SliderDirection
    {
        Horizontal,
        Vertical
    }

    public abstract class BaseSlider<TValueType> : BaseField<TValueType> where TValueType : IComparable<TValueType>
    {
        private readonly VisualElement _dragContainer;
        private TValueType _low;
        private TValueType _high;

        /// <summary>
        /// pageSize is ignored, so a press always sets the value at the pointer, and there is no
        /// keyboard or navigation stepping; in Unity, a nonzero pageSize makes a track click step
        /// by that amount.
        /// </summary>
        protected BaseSlider(string label, TValueType start, TValueType end, SliderDirection direction, float pageSize) : base(label, new VisualElement())
        {
            _low = start;
            _high = end;
            this.direction = direction;
            _dragContainer = new VisualElement { name = "unity-drag-container" };
            _dragContainer.style.flexGrow = 1;
            _dragContainer.style.minHeight = 18;
            visualInput.Add(_dragContainer);
            RegisterCallback<PointerDownEvent>(OnPointerDown);
            RegisterCallback<PointerMoveEvent>(OnPointerMove);
            RegisterCallback<PointerUpEvent>(OnPointerUp);
            SetValueWithoutNotify(rawValue);
        }

        public SliderDirection direction { get; set; }
        /// <summary>
        /// Only stored: no input field appears when true, unlike Unity.
        /// </summary>
        public bool showInputField { get; set; }

        public TValueType lowValue
        {
            get => _low;
            set
            {
                _low = value;
                SetValueWithoutNotify(rawValue);
            }
        }

        public TValueType highValue
        {
            get => _high;
            set
            {
                _high = value;
                SetValueWithoutNotify(rawValue);
            }
        }

        public override TValueType value
        {
            get => base.value;
            set => base.value = Clamp(value);
        }

        public override void SetValueWithoutNotify(TValueType newValue) => base.SetValueWithoutNotify(Clamp(newValue));

        private TValueType Clamp(TValueType v)
        {
            TValueType min = _low.CompareTo(_high) <= 0 ? _low : _high;
            TValueType max = _low.CompareTo(_high) <= 0 ? _high : _low;
            if (v.CompareTo(min) < 0)
                return min;
            return v.CompareTo(max) > 0 ? max : v;
        }

        internal abstract TValueType Interpolate(float t);

        private void SetFromPointer(Vector3 position)
        {
            Rect bound = _dragContainer.worldBound;
            float t = direction == SliderDirection.Horizontal
                ? (bound.width > 0 ? (position.x - bound.x) / bound.width : 0)
                : (bound.height > 0 ? (position.y - bound.y) / bound.height : 0);
            t = Math.Clamp(t, 0, 1);
            value = Interpolate(t);
        }

        private void OnPointerDown(PointerDownEvent evt)
        {
            this.CapturePointer(evt.pointerId);
            SetFromPointer(evt.position);
        }

        private void OnPointerMove(PointerMoveEvent evt)
        {
            if (this.HasPointerCapture(evt.pointerId))
                SetFromPointer(evt.position);
        }

        private void OnPointerUp(PointerUpEvent evt)
        {
            if (this.HasPointerCapture(evt.pointerId))
                this.ReleasePointer(evt.pointerId);
        }
    }

    public class Slider : BaseSlider<float>
    {
        public new static readonly string ussClassName = "unity-slider";

        public Slider() : this(null)
        {
        }

        public Slider(float start, float end, SliderDirection direction = SliderDirection.Horizontal, float pageSize = 0) : this(null, start, end, direction, pageSize)
        {
        }

        public Slider(string label, float start = 0, float end = 10, SliderDirection direction = SliderDirection.Horizontal, float pageSize = 0) : base(label, start, end, direction, pageSize)
        {
            AddToClassList(ussClassName);
        }

        internal override float Interpolate(float t) => lowValue + (highValue - lowValue) * t;
    }

    public class SliderInt : BaseSlider<int>
    {
        public new static readonly string ussClassName = "unity-slider-int";

        public SliderInt() : this(null)
        {
        }

        public SliderInt(int start, int end, SliderDirection direction = SliderDirection.Horizontal, float pageSize = 0) : this(null, start, end, direction, pageSize)
        {
        }

        public SliderInt(string label, int start = 0, int end = 10, SliderDirection direction = SliderDirection.Horizontal, float pageSize = 0) : base(label, start, end, direction, pageSize)
        {
            AddToClassList(ussClassName);
        }

        internal override int Interpolate(float t) => (int)Math.Round(lowValue + (highValue - lowValue) * t);
    }

    /// <summary>
    /// No menu opens on click or submit, so the value changes only through code, whereas Unity
    /// shows a menu of the choices.
    /// </summary>
    public abstract class BasePopupField<TValueType, TValueChoice> : BaseField<TValueType>
    {
        public new static readonly string ussClassName = "unity-base-popup-field";
        public static readonly string textUssClassName = ussClassName + "__text";

        private readonly TextElement _text;
        private List<TValueChoice> _choices = new();

        protected BasePopupField(string label) : base(label, new VisualElement())
        {
            AddToClassList(ussClassName);
            _text = new TextElement { pickingMode = PickingMode.Ignore };
            _text.AddToClassList(textUssClassName);
            visualInput.Add(_text);
        }

        public virtual List<TValueChoice> choices
        {
            get => _choices;
            set
            {
                _choices = value ?? throw new ArgumentNullException(nameof(value));
                SetValueWithoutNotify(rawValue);
            }
        }

        public string text => _text.text;

        internal abstract string SelectedText();

        internal override void UpdateDisplay() => _text.text = SelectedText() ?? string.Empty;
    }

    public class PopupField<T> : BasePopupField<T, T>
    {
        public new static readonly string ussClassName = "unity-popup-field";

        private readonly Func<T, string> _formatSelectedValueCallback;

        public PopupField() : this(null)
        {
        }

        public PopupField(string label = null) : base(label)
        {
            AddToClassList(ussClassName);
        }

        /// <summary>
        /// formatListItemCallback is ignored, since in Unity it only formats the menu items.
        /// </summary>
        public PopupField(string label, List<T> choices, T defaultValue, Func<T, string> formatSelectedValueCallback = null, Func<T, string> formatListItemCallback = null) : this(label)
        {
            this.choices = choices;
            SetValueWithoutNotify(defaultValue);
            _formatSelectedValueCallback = formatSelectedValueCallback;
            UpdateDisplay();
        }

        /// <summary>
        /// formatListItemCallback is ignored here too.
        /// </summary>
        public PopupField(string label, List<T> choices, int defaultIndex, Func<T, string> formatSelectedValueCallback = null, Func<T, string> formatListItemCallback = null) : this(label)
        {
            this.choices = choices;
            if (defaultIndex >= 0 && defaultIndex < choices.Count)
                SetValueWithoutNotify(choices[defaultIndex]);
            _formatSelectedValueCallback = formatSelectedValueCallback;
            UpdateDisplay();
        }

        public virtual int index
        {
            get => choices.IndexOf(value);
            set
            {
                if (value == index)
                    return;
                this.value = value >= 0 && value < choices.Count ? choices[value] : default;
            }
        }

        internal override string SelectedText()
        {
            if (_formatSelectedValueCallback != null)
                return _formatSelectedValueCallback(rawValue);
            return rawValue?.ToString();
        }
    }

    public class DropdownField : PopupField<string>
    {
        public new static readonly string ussClassName = "unity-dropdown-field";

        public DropdownField() : this((string)null)
        {
        }

        public DropdownField(string label) : base(label)
        {
            AddToClassList(ussClassName);
        }

        public DropdownField(string label, List<string> choices, string defaultValue, Func<string, string> formatSelectedValueCallback = null, Func<string, string> formatListItemCallback = null)
            : base(label, choices, defaultValue, formatSelectedValueCallback, formatListItemCallback)
        {
            AddToClassList(ussClassName);
        }

        public DropdownField(string label, List<string> choices, int defaultIndex, Func<string, string> formatSelectedValueCallback = null, Func<string, string> formatListItemCallback = null)
            : base(label, choices, defaultIndex, formatSelectedValueCallback, formatListItemCallback)
        {
            AddToClassList(ussClassName);
        }
    }

    public abstract class AbstractProgressBar : VisualElement, INotifyValueChanged<float>
    {
        public static readonly string ussClassName = "unity-progress-bar";
        public static readonly string progressUssClassName = ussClassName + "__progress";
        public static readonly string titleUssClassName = ussClassName + "__title";

        private readonly VisualElement _progress;
        private readonly Label _title;
        private float _value;
        private float _low;
        private float _high = 100;

        protected AbstractProgressBar()
        {
            AddToClassList(ussClassName);
            VisualElement background = new VisualElement();
            background.style.flexGrow = 1;
            hierarchy.Add(background);
            _progress = new VisualElement();
            _progress.AddToClassList(progressUssClassName);
            _progress.style.position = Position.Absolute;
            _progress.style.top = 0;
            _progress.style.bottom = 0;
            _progress.style.left = 0;
            background.Add(_progress);
            _title = new Label();
            _title.AddToClassList(titleUssClassName);
            background.Add(_title);
            Refresh();
        }

        public string title
        {
            get => _title.text;
            set => _title.text = value;
        }

        public float lowValue
        {
            get => _low;
            set
            {
                _low = value;
                SetValueWithoutNotify(_value);
            }
        }

        public float highValue
        {
            get => _high;
            set
            {
                _high = value;
                SetValueWithoutNotify(_value);
            }
        }

        public virtual float value
        {
            get => _value;
            set
            {
                if (_value == value)
                    return;
                float previous = _value;
                SetValueWithoutNotify(value);
                if (panel == null || previous == _value)
                    return;
                using ChangeEvent<float> evt = ChangeEvent<float>.GetPooled(previous, _value);
                evt.target = this;
                SendEvent(evt);
            }
        }

        public void SetValueWithoutNotify(float newValue)
        {
            _value = newValue;
            Refresh();
        }

        private void Refresh()
        {
            float range = _high - _low;
            float percent = range == 0 ? 0 : Math.Clamp((_value - _low) / range, 0, 1) * 100;
            _progress.style.width = Length.Percent(percent);
        }
    }

    public class ProgressBar : AbstractProgressBar
    {
    }

    public class Foldout : VisualElement, INotifyValueChanged<bool>
    {
        public static readonly string ussClassName = "unity-foldout";
        public static readonly string toggleUssClassName = ussClassName + "__toggle";
        public static readonly string contentUssClassName = ussClassName + "__content";

        private readonly Toggle _toggle;
        private readonly VisualElement _content;

        public Foldout()
        {
            AddToClassList(ussClassName);
            _toggle = new Toggle { value = true };
            _toggle.AddToClassList(toggleUssClassName);
            _toggle.RegisterValueChangedCallback(e =>
            {
                value = e.newValue;
                e.StopPropagation();
            });
            hierarchy.Add(_toggle);
            _content = new VisualElement { name = "unity-content" };
            _content.AddToClassList(contentUssClassName);
            hierarchy.Add(_content);
        }

        public override VisualElement contentContainer => _content;

        public string text
        {
            get => _toggle.text;
            set => _toggle.text = value;
        }

        public bool value
        {
            get => _toggle.value;
            set
            {
                bool previous = _toggle.value;
                if (previous == value && _content.style.display == (value ? DisplayStyle.Flex : DisplayStyle.None))
                    return;
                SetValueWithoutNotify(value);
                if (panel == null || previous == value)
                    return;
                using ChangeEvent<bool> evt = ChangeEvent<bool>.GetPooled(previous, value);
                evt.target = this;
                SendEvent(evt);
            }
        }

        public void SetValueWithoutNotify(bool newValue)
        {
            _toggle.SetValueWithoutNotify(newValue);
            _content.style.display = newValue ? DisplayStyle.Flex : DisplayStyle.None;
        }
    }
}
