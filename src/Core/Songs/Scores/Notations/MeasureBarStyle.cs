using System;

namespace Veldetro.Core.Songs.Scores.Notations
{
    /// <summary>
    /// Light and Heavy draw the bar's first line, LightSecond and HeavySecond its second line.
    /// </summary>
    [Flags]
    public enum MeasureBarStyle : ushort
    {
        None = 0,
        Light = 1 << 0,
        Heavy = 1 << 1,
        LightSecond = 1 << 2,
        HeavySecond = 1 << 3,
        Dashed = 1 << 4,
        Dotted = 1 << 5,
        Short = 1 << 6,
        Tick = 1 << 7,
        Repeat = 1 << 8,

        /// <summary>
        /// A thin line then a thick one, closing a section.
        /// </summary>
        Iii = Light | HeavySecond
    }
}
