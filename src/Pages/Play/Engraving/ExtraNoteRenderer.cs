/*
 * Shows a pooled quarter-note glyph at a point for two seconds and fades it out over the last half
 * second. It then deactivates the glyph and hands it back to the pool. AppearAt starts each
 * showing and Update runs the countdown.
 */
using Lib.Behaviours;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using UnityEngine;

namespace Pages.Play.Engraving
{
    public class ExtraNoteRenderer : GlyphRenderer
    {
        private float _appearing;
        /// <summary>
        /// Bumped on every showing, every pool entry and every disable.
        /// </summary>
        private int _showVersion;

        protected override bool UseAnchoredPos => true;

        public override void EnterPool()
        {
            base.EnterPool();
            // Zero keeps Update idle while the object is pooled.
            _appearing = 0;
            _showVersion++;
        }

        //. Disabling invalidates the current showing too
        private void OnDisable() => _showVersion++;

        public void AppearAt(RectTransform parent, Vector2 pos)
        {
            _showVersion++;
            gameObject.SetActive(true);

            GetRectTransform().SetParent(parent, false);

            // The offsets are half of the 100×75 box.
            Engrave(new EngraverOptions
            {
                LocalPosition = new IZ.Core.Utils.Drawing.ZPoint(pos.x - 50, pos.y + 37.5f),
                Style = EngravingStyle.ExtraNote,
                Size = new IZ.Core.Utils.Drawing.ZSize(100, 75),
            }, GlyphName.NoteQuarter);

            //. Start the show
            _appearing = 2f;
            if (TryGetSpriteRenderer(out SpriteRenderer spriteRenderer))
            {
                Color col = spriteRenderer.color;
                // Restores full alpha, since an earlier showing may have left the glyph faded.
                spriteRenderer.color = new Color(col.r, col.g, col.b, 1);
            }
        }

        private void Update()
        {
            if (_appearing <= 0) return;

            _appearing -= Time.deltaTime;
            if (_appearing <= 0)
            {
                // -- release for reuse
                gameObject.SetActive(false);
                this.FreePooledObject();
                return;
            }

            // Alpha falls linearly from 1 to 0 over the last 0.5 s, so 0.25 s left gives 0.5.
            if (_appearing < 0.5f && TryGetSpriteRenderer(out SpriteRenderer spriteRenderer))
            {
                Color col = spriteRenderer.color;
                spriteRenderer.color = new Color(col.r, col.g, col.b, Mathf.Max(_appearing * 2, 0));
            }
        }
    }
}
