using UnityEngine;

namespace Lib.Utils
{
    public static class RectTransforms
    {
        /// <summary>
        /// Sizes the rect to width x and height y around its pivot; the anchors of the renderers sit together, so
        /// the size is the size delta.
        /// </summary>
        public static void SetRectSize(this RectTransform rt, Vector2 size)
        {
            rt.sizeDelta = size;
        }
    }
}
