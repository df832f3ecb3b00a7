/*
 * One bit per finger, First to Fifth, so a note can carry several fingers.
 */
using System;

namespace Veldetro.Core.Songs.Scores.Notations
{
    [Flags]
    public enum FingerNumber : uint
    {
        None = 0,
        First = 1 << 0,
        Second = 1 << 1,
        Third = 1 << 2,
        Fourth = 1 << 3,
        Fifth = 1 << 4
    }
}
