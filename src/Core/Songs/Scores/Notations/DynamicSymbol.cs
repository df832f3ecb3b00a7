/*
 * Flags for dynamic markings, one bit each, so a mark can combine several.
 */
using System;

namespace Veldetro.Core.Songs.Scores.Notations
{
    [Flags]
    public enum DynamicSymbol
    {
        None = 0,
        /// <summary>
        /// The plain levels run from softest to loudest in bit order up to Ffffff; accented and
        /// combined markings follow from Sf on.
        /// </summary>
        Pppppp = 1 << 0,
        Ppppp = 1 << 1,
        Pppp = 1 << 2,
        Ppp = 1 << 3,
        Pp = 1 << 4,
        P = 1 << 5,
        Mp = 1 << 6,
        Mf = 1 << 7,
        F = 1 << 8,
        Ff = 1 << 9,
        Fff = 1 << 10,
        Ffff = 1 << 11,
        Fffff = 1 << 12,
        Ffffff = 1 << 13,
        Sf = 1 << 14,
        Sfp = 1 << 15,
        Sfpp = 1 << 16,
        Fp = 1 << 17,
        Rf = 1 << 18,
        Rfz = 1 << 19,
        Sfz = 1 << 20,
        Sffz = 1 << 21,
        Fz = 1 << 22,
        N = 1 << 23,
        Pf = 1 << 24,
        Sfzp = 1 << 25,
        Marcato = 1 << 26
    }
}
