/*
 * Bakes a vector path into a white sprite and shows it through the attached SpriteRenderer, which
 * the engraver options tint, size and layer. Engrave frees the previous sprite and texture before
 * it builds the next one, and OnDestroy frees the last one. Each renderer therefore holds at most
 * one generated texture at a time.
 */
using IZ.Core.Utils.Drawing;
using Lib.Behaviours;
using Lib.Utils;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Engraving.Engravings.Shapes;
using UnityEngine;

namespace Pages.Play.Engraving
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class EngravedPathRenderer : TuneBehaviour, IEngravedPath
    {
        /// <summary>
        /// Fetched on the first Engrave call; RequireComponent makes sure the component exists.
        /// </summary>
        private SpriteRenderer _spriteRenderer;

        public EngravedPathRenderer Engrave(EngraverOptions opts, ZPath path)
        {
            if (_spriteRenderer == null)
                _spriteRenderer = GetComponent<SpriteRenderer>();

            Vector2 size = new Vector2(opts.Size.Width, opts.Size.Height);
            // The style's numeric value doubles as the draw order, so styles with higher values
            // draw on top.
            _spriteRenderer.sortingOrder = (int)opts.Style;
            _spriteRenderer.size = size;
            Release(); //. Drop the previous path's bitmap before baking the next one
            // Rasterize makes a new sprite and texture on every call; if Release ran after this
            // line, it would destroy the ones just made.
            _spriteRenderer.sprite = Rasterize(path, EngravingStyles.ToLineThickness(opts.Style.Value));
            _spriteRenderer.color = EngravingStyles.ToZColor(opts.Style.Value, opts.Grade).ToUnityColor();

            RectTransform rectTransform = (RectTransform)transform;
            rectTransform.pivot = new Vector2(.5f, .5f);
            rectTransform.SetRectSize(size);
            rectTransform.localPosition = new Vector3(opts.LocalPosition.X, opts.LocalPosition.Y, 0);
            rectTransform.localScale = new Vector3(100, 100, 1);
            return this;
        }

        //. Sprites are Unity objects, not garbage: nothing collects a replaced one
        private void Release()
        {
            Sprite sprite = _spriteRenderer != null ? _spriteRenderer.sprite : null;
            if (sprite == null) return;

            // Detach the sprite first so the renderer never points at a destroyed one.
            _spriteRenderer.sprite = null;
            if (sprite.texture != null) Destroy(sprite.texture);
            Destroy(sprite);
        }

        private void OnDestroy() => Release();

        private static Sprite Rasterize(ZPath path, float strokeWidth)
        {
            PathRaster.Grid grid = PathRaster.Rasterize(path, strokeWidth);

            // Color32 defaults to fully transparent black, so only inked cells become opaque
            // white, and the renderer's color then tints them.
            var pixels = new Color32[grid.Width * grid.Height];
            var ink = new Color32(255, 255, 255, 255);
            for (int i = 0; i < pixels.Length; i++)
                if (grid.Ink[i]) pixels[i] = ink;

            var tex = new Texture2D(grid.Width, grid.Height, TextureFormat.RGBA32, false)
            {
                filterMode = FilterMode.Bilinear,
                wrapMode = TextureWrapMode.Clamp
            };
            tex.SetPixels32(pixels);
            tex.Apply();

            // The pivot is normalized to the sprite rect, so x puts it -OriginX*Density pixels
            // from the left edge: OriginX -3, Density 2 and Width 60 give 6/60 = 0.1.
            var pivot = new Vector2(-grid.OriginX * grid.Density / grid.Width,
                                    (path.Bounds.Y - grid.OriginY) * grid.Density / grid.Height);
            return Sprite.Create(tex, new Rect(0, 0, grid.Width, grid.Height), pivot, 100f * grid.Density);
        }
    }
}
