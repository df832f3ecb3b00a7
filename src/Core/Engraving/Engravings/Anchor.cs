/*
 * Edge flags that combine bitwise, such as Top with Left.
 */
using System;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Engraving.Engravings;
[Flags]
public enum Anchor {
    Top    = 1 << 0,
    Bottom = 1 << 1,
    Left   = 1 << 2,
    Right  = 1 << 3,
}
