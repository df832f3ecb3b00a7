// Stand-in for UnityEngine.RectTransform: a transform with a size and pivot.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        /// <summary>
        /// Unity also counts anchors; this doesn't.
        /// </summary>
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);

        internal override void TakeOver(Transform old)
        {
            base.TakeOver(old);
            if (old is RectTransform r)
            {
                pivot = r.pivot;
                sizeDelta = r.sizeDelta;
            }
        }
    }
}
