using System;

namespace Veldetro.Core.Songs.Scores.Notations
{
    /// <summary>
    /// MusicXML ornament attributes: placement, start note, trill step, two-note turn (the members ending in 2), tremolo and wavy-line type, approach and departure.
    /// </summary>
    [Flags]
    public enum OrnamentFlag : uint
    {
        None = 0,
        Above = 1u << 0,
        Below = 1u << 1,
        Upper = 1u << 2,
        Main = 1u << 3,
        Whole = 1u << 4,
        Half = 1u << 5,
        Unison = 1u << 6,
        Whole2 = 1u << 7,
        Half2 = 1u << 8,
        None2 = 1u << 9,
        Accelerate = 1u << 10,
        Slash = 1u << 11,
        Start = 1u << 12,
        Stop = 1u << 13,
        Continue = 1u << 14,
        Single = 1u << 15,
        Unmeasured = 1u << 16,
        ApproachAbove = 1u << 17,
        ApproachBelow = 1u << 18,
        DepartAbove = 1u << 19,
        DepartBelow = 1u << 20,
        Long = 1u << 21,
        Bracket = 1u << 22,
        Parentheses = 1u << 23
    }
}
