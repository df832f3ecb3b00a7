/*
 * Single-bit flags that combine, with Unknown as zero, so a bitwise AND with no shared genre gives
 * Unknown, meaning no match.
 */
using System;

namespace Veldetro.Core.Sounds
{
    [Flags]
    public enum MusicGenre
    {
        Unknown = 0,
        Generic = 1 << 0,
        Rock = 1 << 1,
        Pop = 1 << 2,
        Jazz = 1 << 3,
        Blues = 1 << 4,
        Classical = 1 << 5,
        Children = 1 << 6,
        Country = 1 << 7,
        Gospel = 1 << 8,
        Soul = 1 << 9,
        Flamenco = 1 << 10
    }
}
