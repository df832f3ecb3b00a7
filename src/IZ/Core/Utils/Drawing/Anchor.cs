namespace IZ.Core.Utils.Drawing
{
    /// <summary>
    /// The side of a shape that a position refers to.
    /// </summary>
    public enum Anchor
    {
        Top,
        Bottom,
        Left,
        Right,
    }
}
