using System;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Engraving;
/// <summary>
/// No zero member, so 0 means no flags set. For example, Trim | Watermark = 2 + 8 = 10.
/// </summary>
[Flags]
public enum EngravingFlags
{
    Debug             = 1 << 0,
    Trim              = 1 << 1,
    HideSections      = 1 << 2,
    Watermark         = 1 << 3,
    HideLyrics        = 1 << 4,
    /// <summary>
    /// SheetMusic only. Preserve the MIDI score's bar boundaries instead of packing dense source
    /// systems to a target width; the camera still wraps by width, so a long song scrolls
    /// horizontally as one honest column.
    /// </summary>
    SourceLineBreaks  = 1 << 5,
    /// <summary>
    /// SheetMusic only. System height follows its own tallest occupied cell instead of a fixed
    /// landscape band, making the camera traverse one continuous composition.
    /// </summary>
    ContinuousSystems = 1 << 6,
}
