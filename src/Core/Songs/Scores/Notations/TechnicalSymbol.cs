/*
 * Technical performance marks as bit flags in a 32-bit unsigned value, one bit per mark, so
 * several combine in one value with bitwise or and None means no mark.
 */
using System;

namespace Veldetro.Core.Songs.Scores.Notations
{
    [Flags]
    public enum TechnicalSymbol : uint
    {
        None = 0,
        UpBow = 1u << 0,
        DownBow = 1u << 1,
        NaturalHarmonic = 1u << 2,
        ArtificialHarmonic = 1u << 3,
        OpenString = 1u << 4,
        ThumbPosition = 1u << 5,
        Pluck = 1u << 6,
        DoubleTongue = 1u << 7,
        TripleTongue = 1u << 8,
        Stopped = 1u << 9,
        SnapPizzicato = 1u << 10,
        Fret = 1u << 11,
        String = 1u << 12,
        HammerOn = 1u << 13,
        PullOff = 1u << 14,
        Bend = 1u << 15,
        Tap = 1u << 16,
        Heel = 1u << 17,
        Toe = 1u << 18,
        Fingernails = 1u << 19,
        Hole = 1u << 20,
        Arrow = 1u << 21,
        HandBell = 1u << 22,
        BrassBend = 1u << 23,
        Flip = 1u << 24,
        Smear = 1u << 25,
        Open = 1u << 26,
        HalfMuted = 1u << 27,
        HarmonMute = 1u << 28,
        /// <summary>
        /// Golpe takes bit 29, leaving bits 30 and 31 free before the uint runs out.
        /// </summary>
        Golpe = 1u << 29
    }
}
