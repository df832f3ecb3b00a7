/*
 * Draws a horizontal fade band with a LineRenderer whose color gradient runs between opaque and
 * transparent. A long solid block extends beyond the band's starting end. Engrave picks the
 * direction from the style: FadeIn fades in, and any other style fades out.
 */
using IZ.Core.Utils.Drawing;
using Lib.Behaviours;
using Lib.Utils;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using UnityEngine;

namespace Pages.Play.Engraving
{
    [RequireComponent(typeof(LineRenderer))]
    public class FadeRenderer : TuneBehaviour
    {
        private LineRenderer _lineRenderer;
        [SerializeField]
        private SpriteRenderer _blockImage;

        public LineRenderer LineRenderer =>
            _lineRenderer ? _lineRenderer : (_lineRenderer = GetComponent<LineRenderer>());

        private void SetLeftRight(
            ZSize size,
            ZPoint pos,
            bool fadeIn,
            float blockSize = 10000f)
        {
            LineRenderer.startWidth = size.Height;
            // The line runs along local +y for the band's width. The rotation below turns that to
            // +x for a fade-in and -x for a fade-out, and a fade-out starts at the right edge, so
            // both cover X to X+Width, centred on Y+Height/2.
            LineRenderer.SetPosition(1, new Vector3(0, size.Width, 0));

            // Width and height swap because the rect is turned a quarter turn.
            RectTransform.SetRectSize(new Vector2(size.Height, size.Width));
            transform.rotation = Quaternion.Euler(0, 0, fadeIn ? 270 : 90);
            transform.localPosition = new Vector3(
                pos.X + (fadeIn ? 0 : size.Width),
                pos.Y + size.Height / 2,
                0);

            RectTransform result = (RectTransform)_blockImage.transform;
            _blockImage.size = new Vector2(size.Height, blockSize);
            // The block reaches blockSize along local -y, behind the line's start and away from
            // the band.
            result.localPosition = new Vector3(0, -blockSize / 2, 0);
        }

        private void SetColor(Color c, bool fadeIn)
        {
            // colorGradient and its key arrays are copies, so the edited keys must be set and
            // assigned back. The gradient needs at least two color keys and two alpha keys.
            Gradient gradient = LineRenderer.colorGradient;
            GradientColorKey[] colorKeys = gradient.colorKeys;
            GradientAlphaKey[] alphaKeys = gradient.alphaKeys;
            colorKeys[0].color = colorKeys[1].color = c;
            alphaKeys[0].alpha = fadeIn ? 1 : 0;
            alphaKeys[1].alpha = !fadeIn ? 1 : 0;
            gradient.SetKeys(colorKeys, alphaKeys);
            LineRenderer.colorGradient = gradient;
        }

        //. Intentionally using mostly defaults here, aside from
        //. the color change and left<->right positioning
        public void Engrave(EngraverOptions opts)
        {
            bool fadeIn = opts.Style == EngravingStyle.FadeIn;

            SetLeftRight(opts.Size, opts.LocalPosition, fadeIn);
            SetColor(Color.white, fadeIn);
        }
    }
}
