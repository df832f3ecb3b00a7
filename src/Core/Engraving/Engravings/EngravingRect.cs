using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Engraving.Engravings
{
    /// <summary>
    /// A laid-out box: where it sits in its parent, how big it is, and the padding kept inside its
    /// left and right edges.
    /// </summary>
    internal abstract class EngravingRect
    {
        public ZPoint Position { get; set; } = new ZPoint(0, 0);
        public ZSize Size { get; set; } = new ZSize(0, 0);
        public EngravingPadding Padding { get; } = new EngravingPadding();
    }
}
