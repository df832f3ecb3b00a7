/*
 * Finds a least common multiple by folding the values one by one through a Euclidean greatest
 * common divisor.
 */
using System;

namespace IZ.Core.Utils
{
    public static class MathUtils
    {
        /// <summary>The least common multiple of the values (their absolute values); 0 when any is 0.</summary>
        public static long Lcm(params long[] values)
        {
            if (values == null || values.Length == 0) throw new ArgumentException("No values", nameof(values));
            long result = 1;
            foreach (var value in values)
            {
                var v = Math.Abs(value);
                if (v == 0) return 0;
                // Dividing before multiplying keeps the step small; for 4 then 6, Gcd(4, 6) is 2,
                // so 4 / 2 * 6 gives 12.
                result = result / Gcd(result, v) * v;
            }
            return result;
        }

        private static long Gcd(long a, long b)
        {
            while (b != 0) (a, b) = (b, a % b);
            return a;
        }
    }
}
