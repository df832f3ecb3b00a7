using IZ.Core.Utils.Drawing;
using Lib.Behaviours;
using Lib.Utils;
using Veldetro.Core.Engraving.Engravings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Time;
using UnityEngine;

namespace Pages.Play.Engraving
{
    /// <summary>
    /// A container of engraved shapes (a page, a row, a part, a measure...): it holds the prefabs
    /// of what is drawn under it and is placed by its top-left corner in its parent.
    /// </summary>
    public class MusicRenderer : TuneBehaviour, IEngravedContainer
    {
        [PooledPrefab] public MusicRenderer containerPrefab;
        [PooledPrefab] public GlyphRenderer glyphPrefab;
        [PooledPrefab] public EngravedLineRenderer linePrefab;
        [PooledPrefab] public EngravedPathRenderer pathPrefab;
        [PooledPrefab] public EngravedTextRenderer textPrefab;

        public EngravingStyle Style { get; private set; }
        public ZSize Size { get; private set; }
        public IConstrainedBeatSpan Range { get; private set; }
        public GradedObject Grade { get; private set; }

        public MusicRenderer Engrave(EngravingStyle style, ZPoint pos, ZSize size, IConstrainedBeatSpan range, GradedObject grade)
        {
            Style = style;
            Size = size;
            Range = range;
            Grade = grade;

            var rectTransform = this.GetRectTransform();
            rectTransform.pivot = new Vector2(0, 1);
            rectTransform.sizeDelta = new Vector2(size.Width, size.Height);
            rectTransform.localPosition = new Vector3(pos.X, pos.Y, 0);
            return this;
        }
    }
}
