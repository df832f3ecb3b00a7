/*
 * Flags for articulation marks, one bit each, so a note can carry several at once; None is the
 * empty set and SoftAccent takes bit 16, the highest.
 */
using System;

namespace Veldetro.Core.Songs.Scores.Notations
{
    [Flags]
    public enum ArticulationSymbol : uint
    {
        None = 0,
        Accent = 1u << 0,
        StrongAccentUp = 1u << 1,
        StrongAccentDown = 1u << 2,
        Staccato = 1u << 3,
        Tenuto = 1u << 4,
        DetachedLegato = 1u << 5,
        Staccatissimo = 1u << 6,
        Spiccato = 1u << 7,
        Scoop = 1u << 8,
        Plop = 1u << 9,
        Doit = 1u << 10,
        Falloff = 1u << 11,
        BreathMark = 1u << 12,
        Caesura = 1u << 13,
        Stress = 1u << 14,
        UnStress = 1u << 15,
        SoftAccent = 1u << 16
    }
}
