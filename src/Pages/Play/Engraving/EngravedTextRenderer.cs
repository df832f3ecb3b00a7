/*
 * Shows one engraved text run in a TextMeshPro component, with its position, size, color and font
 * taken from the engraver options. Engrave compares each property with the value it last applied
 * and writes only the ones that changed, so repeated calls with the same options skip needless
 * re-layout. EnterPool resets those remembered values so a reused instance applies everything
 * again. Fonts are loaded by name from Resources and kept in one dictionary shared by all
 * instances. IncludeScreenInkBounds lets a caller measure the on-screen extent of several texts.
 */
using System;
using System.Collections.Generic;
using Lib.Behaviours;
using Lib.Utils;
using TMPro;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using UnityEngine;

namespace Pages.Play.Engraving
{
    public class EngravedTextRenderer : TuneBehaviour, IEngravedText
    {
        public TMP_Text TextMesh;
        private RectTransform _rt;
        private Vector2 _lastSize;
        private Color _lastColor;
        private TMP_FontAsset _lastFont;
        private float _lastFontSize;
        /// <summary>
        /// Lets Engrave run the Awake setup itself when it is called before Unity has called Awake.
        /// </summary>
        private bool _initialized;

        private string _lastText = "";
        private Vector3 _lastPos = new Vector3(float.NaN, float.NaN, float.NaN);

        //. Grows the given screen rect to include the corners of this text's bounds, as seen by the camera
        public void IncludeScreenInkBounds(
            Camera camera,
            ref float bottom,
            ref float top,
            ref float left,
            ref float right)
        {
            // Hidden texts and empty or zero-area bounds leave the rect untouched. The values only
            // ever widen, so callers start from inverted extremes such as bottom = +infinity and
            // top = -infinity.
            if (!isActiveAndEnabled || !TextMesh.gameObject.activeInHierarchy) return;

            // Forces layout now so that textInfo and textBounds match the current text rather than
            // a stale layout.
            TextMesh.ForceMeshUpdate(forceTextReparsing: false, ignoreActiveState: false);
            if (TextMesh.textInfo.characterCount == 0) return;

            var bounds = TextMesh.textBounds;
            if (bounds.size.x <= 0f || bounds.size.y <= 0f) return;

            Transform t = TextMesh.transform;
            for (int x = 0; x < 2; x++)
            {
                for (int y = 0; y < 2; y++)
                {
                    // Local-space corners of the bounds, passed through world space into screen
                    // pixels.
                    var corner = new Vector3(
                        x == 0 ? bounds.min.x : bounds.max.x,
                        y == 0 ? bounds.min.y : bounds.max.y,
                        bounds.center.z);
                    Vector3 screen = camera.WorldToScreenPoint(t.TransformPoint(corner));
                    bottom = Mathf.Min(bottom, screen.y);
                    top = Mathf.Max(top, screen.y);
                    left = Mathf.Min(left, screen.x);
                    right = Mathf.Max(right, screen.x);
                }
            }
        }

        protected void Awake()
        {
            _rt = GetComponent<RectTransform>();
            _rt.localScale = Vector3.one;
            TextMesh.textWrappingMode = TextWrappingModes.NoWrap;
            TextMesh.overflowMode = TextOverflowModes.Overflow;
            TextMesh.fontStyle = FontStyles.Normal;
            _initialized = true;
        }

        /// <summary>
        /// Shared by all instances; on a cache hit, the null check reloads any entry whose asset
        /// Unity has destroyed or unloaded.
        /// </summary>
        private static readonly Dictionary<string, TMP_FontAsset> _fontCache = new Dictionary<string, TMP_FontAsset>();

        private static TMP_FontAsset GetFontAssetCached(string fontName)
        {
            if (_fontCache.TryGetValue(fontName, out TMP_FontAsset cached) && cached != null)
                return cached;

            // A missing font throws instead of falling back, so every FontName in use must exist
            // under this Resources folder.
            TMP_FontAsset font = Resources.Load<TMP_FontAsset>("themes/music/default/fonts/" + fontName)
                ?? throw new ArgumentException($"Font {fontName} not found");

            _fontCache[fontName] = font;
            return font;
        }

        //. Reset change tracking so the next Engrave applies everything again
        public override void EnterPool()
        {
            base.EnterPool();
            _lastText = "";
            _lastSize = Vector2.zero;
            // NaN makes the next Engrave treat the position as changed.
            _lastPos = new Vector3(float.NaN, float.NaN, float.NaN);
            _lastColor = Color.clear;
            _lastFont = null;
            _lastFontSize = 0;
        }

        public EngravedTextRenderer Engrave(EngraverOptions opts, string txt)
        {
            if (!_initialized) Awake();

            //. Basic sanitization of unsupported special characters
            if (txt.IndexOf('’') >= 0) txt = txt.Replace("’", "'"); //. don’t, I’d
            if (txt.IndexOf('\u00A0') >= 0) txt = txt.Replace("\u00A0", " "); //. non-breaking space

            var newPos = new Vector3(opts.LocalPosition.X, opts.LocalPosition.Y, 0f);
            if (float.IsNaN(_lastPos.x) || newPos != _lastPos)
            {
                _rt.localPosition = newPos;
                _lastPos = newPos;
            }

            Vector2 size = new Vector2(opts.Size.Width, opts.Size.Height);
            if (size != _lastSize)
            {
                _rt.SetRectSize(size);
                _lastSize = size;
            }

            Color col = EngravingStyles.ToZColor(opts.Style.Value, opts.Grade).ToUnityColor();
            if (col != _lastColor)
            {
                TextMesh.color = col;
                _lastColor = col;
            }

            TMP_FontAsset font = GetFontAssetCached(opts.FontMetrics.FontName);
            if (!ReferenceEquals(font, _lastFont))
            {
                TextMesh.font = font;
                _lastFont = font;
            }

            // ConvertFontSize ignores the font and the units-per-em and multiplies by 10, so 3.5
            // becomes 35.
            float fontSize = ConvertFontSize(opts.FontSize, font, opts.FontMetrics.UnitsPerEm);

            // descentLine is normally below the baseline, so negating it gives a depth. Dividing
            // by the asset's point size (at least 1) and multiplying by opts.FontSize scales it:
            // descentLine -20, point size 80 and FontSize 4 give 1. A negative bottom margin then
            // lets the rect reach that far down. This runs on every call.
            float drawnDescenderBleed = -font.faceInfo.descentLine / Mathf.Max(1f, font.faceInfo.pointSize) * opts.FontSize;
            TextMesh.margin = new Vector4(0, 0, 0, -drawnDescenderBleed);

            // The approximate comparison avoids rewriting the size over float noise.
            if (!Mathf.Approximately(fontSize, _lastFontSize))
            {
                TextMesh.fontSize = fontSize;
                _lastFontSize = fontSize;
            }

            // The comparison is ordinal, so any character change, including case, applies the text
            // again.
            if (!string.Equals(txt, _lastText, StringComparison.Ordinal))
            {
                TextMesh.text = txt;
                _lastText = txt;
            }

            return this;
        }

        private static float ConvertFontSize(float myFontSize, TMP_FontAsset tmpFont, int unitsPerEmFromTtf) => myFontSize * 10;
    }
}
