/*
 * Each interval up to two octaves above a root gets its own bit, so several intervals combine into
 * one value with bitwise or.
 */
using System;

namespace Veldetro.Core.Sounds.Intervals
{
    /// <summary>
    /// Semitone n above the root is bit n-1; the members ending in 2 lie an octave higher.
    /// </summary>
    [Flags]
    public enum MusicInterval
    {
        /// <summary>
        /// Unison has no bit, so HasFlag(Unison) is true for every value.
        /// </summary>
        Unison = 0,
        SecondMinor = 1 << 0,
        SecondMajor = 1 << 1,
        ThirdMinor = 1 << 2,
        ThirdMajor = 1 << 3,
        Fourth = 1 << 4,
        FifthDim = 1 << 5,
        /// <summary>
        /// FifthDiminished and FifthDim are the same bit.
        /// </summary>
        FifthDiminished = FifthDim,
        /// <summary>
        /// A fifth is 7 semitones, so bit 6, value 64.
        /// </summary>
        Fifth = 1 << 6,
        SixthMinor = 1 << 7,
        SixthMajor = 1 << 8,
        SeventhMinor = 1 << 9,
        SeventhMajor = 1 << 10,
        Octave = 1 << 11,
        SecondMinor2 = 1 << 12,
        SecondMajor2 = 1 << 13,
        ThirdMinor2 = 1 << 14,
        ThirdMajor2 = 1 << 15,
        Fourth2 = 1 << 16,
        FifthDim2 = 1 << 17,
        Fifth2 = 1 << 18,
        SixthMinor2 = 1 << 19,
        SixthMajor2 = 1 << 20,
        SeventhMinor2 = 1 << 21,
        SeventhMajor2 = 1 << 22,
        Octave2 = 1 << 23
    }
}
