using System;

namespace IZ.Core.Utils.Drawing
{
    /// <summary>
    /// The sides of a shape that a position refers to; with neither side of an axis set, the
    /// centre.
    /// </summary>
    [Flags]
    public enum Anchor
    {
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
    }
}
