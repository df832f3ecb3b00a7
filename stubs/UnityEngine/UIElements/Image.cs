// Stands in for Unity UI Toolkit's Image and TemplateContainer: an element showing a texture, sprite or vector image, and the root of an instantiated template.
namespace UnityEngine.UIElements
{
    /// <summary>
    /// Unlike Unity's Image, this stub has no vectorImage, tintColor, uv or sourceRect, so only a
    /// texture or a sprite can be shown.
    /// </summary>
    public class Image : VisualElement
    {
        public static readonly string ussClassName = "unity-image";

        private Texture _image;
        private Sprite _sprite;

        public Image()
        {
            AddToClassList(ussClassName);
        }

        public Texture image
        {
            get => _image;
            set
            {
                _image = value;
                if (value != null)
                    _sprite = null;
                MarkLayoutDirty();
            }
        }

        public Sprite sprite
        {
            get => _sprite;
            set
            {
                _sprite = value;
                if (value != null)
                    _image = null;
                MarkLayoutDirty();
            }
        }

        public ScaleMode scaleMode { get; set; } = ScaleMode.ScaleToFit;

        internal override Vector2 MeasureContent(float availableWidth)
        {
            if (_image != null)
                return new Vector2(_image.width, _image.height);
            if (_sprite != null)
                return new Vector2(_sprite.rect.width, _sprite.rect.height);
            return Vector2.zero;
        }
    }

    public class TemplateContainer : VisualElement
    {
        private VisualElement _content;

        public TemplateContainer() : this(null)
        {
        }

        public TemplateContainer(string templateId)
        {
            this.templateId = templateId;
            _content = this;
        }

        public string templateId { get; }

        public override VisualElement contentContainer => _content;

        internal void SetContentContainer(VisualElement content) => _content = content ?? this;
    }
}
