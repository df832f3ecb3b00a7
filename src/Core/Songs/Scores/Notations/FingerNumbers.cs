/*
 * Maps finger numbers to and from the FingerNumber flags, with finger n stored at bit n-1.
 */
using System.Collections.Generic;

namespace Veldetro.Core.Songs.Scores.Notations
{
    public static class FingerNumbers
    {
        public static FingerNumber FromInts(params int[] vals)
        {
            FingerNumber finger = FingerNumber.None;
            foreach (int val in vals)
                finger |= (FingerNumber) (1u << val - 1);
            return finger;
        }

        public static List<int> ToInts(this FingerNumber fingers)
        {
            var ret = new List<int>();
            // Only bits 0 to 4 are read, so higher bits are ignored. ToFingerInt below returns the
            // lowest set finger, or null if none is set.
            for (int i = 0; i <= 4; ++i)
                if (fingers.HasFlag((FingerNumber) (1u << i)))
                    ret.Add(i + 1);
            return ret;
        }

        public static int? ToFingerInt(this FingerNumber fingers)
        {
            for (int i = 0; i <= 4; ++i)
                if (fingers.HasFlag((FingerNumber) (1u << i)))
                    return i + 1;
            return null;
        }
    }
}
