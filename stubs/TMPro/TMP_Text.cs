// Stand-in for TMPro.TMP_Text and TextMeshPro: a text component whose layout (character count, bounds) is measured from its font's metrics.
using System;
using System.Linq;
using UnityEngine;

namespace TMPro
{
    public abstract class TMP_Text : MonoBehaviour
    {
        private const float UnitsPerPoint = 0.1f;

        private string _text = "";
        private bool _dirty = true;
        private Bounds _bounds;

        public string text
        {
            get => _text;
            set
            {
                _text = value ?? "";
                _dirty = true;
            }
        }

        public TMP_FontAsset font { get; set; }

        public float fontSize { get; set; } = 36;

        public Color color { get; set; } = Color.white;

        public Vector4 margin { get; set; }

        public TextWrappingModes textWrappingMode { get; set; } = TextWrappingModes.Normal;

        public TextOverflowModes overflowMode { get; set; }

        public FontStyles fontStyle { get; set; }

        public TMP_TextInfo textInfo { get; } = new TMP_TextInfo();

        public Bounds textBounds
        {
            get
            {
                if (_dirty)
                {
                    ForceMeshUpdate();
                }
                return _bounds;
            }
        }

        public void ForceMeshUpdate(bool forceTextReparsing = false, bool ignoreActiveState = false)
        {
            _dirty = false;
            textInfo.characterCount = _text.Count(c => c != '\n' && c != '\r');
            if (textInfo.characterCount == 0 || font == null)
            {
                _bounds = new Bounds(Vector3.zero, Vector3.zero);
                return;
            }
            var metrics = font.Metrics;
            float em = fontSize * UnitsPerPoint / metrics.UnitsPerEm;
            var lines = _text.Replace("\r", "").Split('\n');
            float width = lines.Max(l => l.Sum(c => (float)metrics.Advance(c))) * em;
            float lineHeight = (metrics.Ascender - metrics.Descender + metrics.LineGap) * em;
            float height = (metrics.Ascender - metrics.Descender) * em + (lines.Length - 1) * lineHeight;
            var rect = transform is RectTransform rt ? rt.rect : new Rect(0, 0, 0, 0);
            float left = rect.xMin + margin.x;
            float top = rect.yMax - margin.y;
            _bounds = new Bounds(new Vector3(left + width / 2, top - height / 2, 0), new Vector3(width, height, 0));
        }
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public class TMP_TextInfo
    {
        public int characterCount { get; internal set; }
    }

    public enum TextWrappingModes
    {
        NoWrap,
        Normal,
        PreserveWhitespace,
        PreserveWhitespaceNoWrap
    }

    public enum TextOverflowModes
    {
        Overflow,
        Ellipsis,
        Masking,
        Truncate
    }

    [Flags]
    public enum FontStyles
    {
        Normal = 0,
        Bold = 1,
        Italic = 2
    }
}
