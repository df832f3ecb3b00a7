using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Engraving.Engravings
{
    /// <summary>
    /// A laid-out box: where it sits in its parent, how big it is, and the padding kept inside its
    /// left and right edges.
    /// </summary>
    internal abstract class EngravingRect
    {
        protected EngravingRect(float x, float y, float width, float height)
        {
            Position = new ZPoint(x, y);
            Size = new ZSize(width, height);
        }

        public ZPoint Position { get; set; }
        public ZSize Size { get; set; }
        public EngravingPadding Padding { get; } = new EngravingPadding();
    }
}
