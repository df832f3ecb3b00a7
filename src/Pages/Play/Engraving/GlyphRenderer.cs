/*
 * Draws one engraving-font glyph on the object's SpriteRenderer. Engrave loads the glyph's sprite
 * and sizes the sprite and rect to the option size, or to the glyph's own size at the option
 * scale. It sets sort order and colour from the style and grade, and places the glyph with pivot,
 * position and a flip scale. Sprites are loaded from Resources once per glyph name into a static
 * cache shared by all renderers.
 */
using System.Collections.Generic;
using Lib.Behaviours;
using Lib.Utils;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using UnityEngine;

namespace Pages.Play.Engraving
{
    /// <summary>
    /// One glyph of the engraving font drawn as a sprite, sized to the box the engraver gives it.
    /// </summary>
    [RequireComponent(typeof(SpriteRenderer))]
    public class GlyphRenderer : TuneBehaviour, IEngravedGlyph
    {
        private const string GlyphsPath = "themes/music/default/glyphs/";
        /// <summary>
        /// Shared by every renderer; a null load is stored but never served from the cache, so it
        /// is loaded again on next use.
        /// </summary>
        private static readonly Dictionary<GlyphName, Sprite> _sprites = new();

        private SpriteRenderer _spriteRenderer;

        public GlyphName? Glyph { get; private set; }

        /// <summary>
        /// An anchored glyph is placed by its top-left corner, any other by its centre.
        /// </summary>
        protected virtual bool UseAnchoredPos => false;

        public RectTransform GetRectTransform() => MonoBehaviourExtensions.GetRectTransform(gameObject);

        public bool TryGetSpriteRenderer(out SpriteRenderer spriteRenderer)
        {
            // Looked up once and kept; Unity's == treats a destroyed component as null, so a
            // destroyed renderer is looked up again.
            if (_spriteRenderer == null)
                _spriteRenderer = GetComponent<SpriteRenderer>();
            spriteRenderer = _spriteRenderer;
            return spriteRenderer != null;
        }

        public GlyphRenderer Engrave(EngraverOptions opts, GlyphName glyphName)
        {
            // The result is ignored, relying on RequireComponent on the class to have added the
            // SpriteRenderer.
            TryGetSpriteRenderer(out var spriteRenderer);
            var style = opts.Style ?? EngravingStyle.Note;
            var size = opts.Size ?? glyphName.GetZSize(opts.Scale);

            Glyph = glyphName;
            spriteRenderer.sprite = LoadSprite(glyphName);
            spriteRenderer.size = new Vector2(size.Width, size.Height);
            // The sort order is the style's enum value, so higher styles draw above lower ones;
            // TakeReceipt finds note heads by this same value.
            spriteRenderer.sortingOrder = (int)style;
            spriteRenderer.color = EngravingStyles.ToZColor(style, opts.Grade).ToUnityColor();

            var rectTransform = GetRectTransform();
            rectTransform.pivot = UseAnchoredPos ? new Vector2(0, 1) : new Vector2(.5f, .5f);
            rectTransform.sizeDelta = new Vector2(size.Width, size.Height);
            rectTransform.localPosition = new Vector3(opts.LocalPosition.X, opts.LocalPosition.Y, 0);
            // A flip is a negative scale on that axis, mirroring about the pivot, so a centred
            // glyph flips in place and an anchored one flips about its top-left corner.
            rectTransform.localScale = new Vector3(opts.FlipX ? -1 : 1, opts.FlipY ? -1 : 1, 1);
            return this;
        }

        private static Sprite LoadSprite(GlyphName glyphName)
        {
            if (_sprites.TryGetValue(glyphName, out var cached) && cached != null)
                return cached;

            // The resource path is the folder followed by the glyph name's text.
            var sprite = Resources.Load<Sprite>(GlyphsPath + glyphName);
            _sprites[glyphName] = sprite;
            return sprite;
        }
    }
}
