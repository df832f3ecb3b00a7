/*
 * Font face flags; Regular is zero, meaning no other flag is set.
 */
using System;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Engraving.Engravings.Utils;
[Flags]
public enum EngravingFontFace{
	Regular = 0,
	Music = 1 << 0,
	Bold = 1 << 1,
	Italic = 1 << 2,
}
