using System;

namespace IZ.Core.Data
{
    /// <summary>
    /// Basis points: fractions stored as shorts, 10000 being one.
    /// </summary>
    public static class Bips
    {
        public const short One = 10000;

        public static short FromFraction(this double fraction) =>
            (short)Math.Clamp(Math.Round(fraction * One), short.MinValue, short.MaxValue);

        public static short FromPercent(int percent) => FromFraction(percent / 100d);

        public static double ToFraction(this short bips) => bips / (double)One;

        /// <summary>
        /// The percentage of the basis points, rounded to the given decimals.
        /// </summary>
        public static double BipPct(this short bips, int intDecimal = 0) => Math.Round(bips / 100d, intDecimal);

        public static double FractionPct(this double fraction, int decimals = 0) => Math.Round(fraction * 100, decimals);

        /// <summary>
        /// Never below zero.
        /// </summary>
        public static short Subtract(int from, short bips) => (short)Math.Clamp(from - bips, 0, short.MaxValue);

        /// <summary>
        /// Kept within zero and one.
        /// </summary>
        public static short ClampScore(short bips) => Math.Clamp(bips, (short)0, One);
    }
}
