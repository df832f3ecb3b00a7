/*
 * Builds a text identity for one measure's rhythm: the time signature, followed by each onset's
 * position as a reduced fraction of the measure.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Veldetro.Core.Grading.Exercises
{
    public static class RhythmPattern
    {
        /// <summary>
        /// For 4/4 with local beats 0, 128, 256 and a measure length of 512 this gives
        /// "4/4:0/1,1/4,1/2". Negative beats count as 0, and a length of zero or below counts as 1.
        /// </summary>
        public static string Identity(int numerator, int denominator, IEnumerable<long> localBeats, long measureBeats)
        {
            var onsets = localBeats
                .Select(b => Reduce(b < 0 ? 0 : b, measureBeats <= 0 ? 1 : measureBeats))
                .ToList();
            return numerator.ToString(CultureInfo.InvariantCulture) + "/" +
                   denominator.ToString(CultureInfo.InvariantCulture) + ":" +
                   string.Join(",", onsets);
        }

        /// <summary>
        /// Signs are dropped, so -2/4 reduces to "1/2"; a zero denominator is treated as 1.
        /// </summary>
        public static string Reduce(long numerator, long denominator)
        {
            if (denominator == 0) denominator = 1;
            if (numerator == 0) return "0/1";
            long n = numerator;
            long d = denominator;
            if (n < 0) n = -n;
            if (d < 0) d = -d;
            var g = Gcd(n, d);
            return (n / g).ToString(CultureInfo.InvariantCulture) + "/" +
                   (d / g).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Euclid's algorithm; for 128 and 512 the first step swaps them and the next leaves 128.
        /// </summary>
        private static long Gcd(long a, long b)
        {
            while (b != 0)
            {
                var t = a % b;
                a = b;
                b = t;
            }

            return a == 0 ? 1 : a;
        }
    }
}
