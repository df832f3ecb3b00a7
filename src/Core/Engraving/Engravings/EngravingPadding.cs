namespace Veldetro.Core.Engraving.Engravings
{
    /// <summary>
    /// Space kept inside the left and right edges of an <see cref="EngravingRect" />.
    /// </summary>
    internal class EngravingPadding
    {
        public float Left { get; set; }
        public float Right { get; set; }
    }
}
