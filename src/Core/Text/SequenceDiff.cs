using System.Collections.Generic;

namespace Veldetro.Core.Text
{
    /// <summary>
    /// The shortest edit script between two sequences, from their longest common subsequence.
    /// Quadratic in time and space; within a change, removals come before additions.
    /// </summary>
    public static class SequenceDiff
    {
        public static List<SequenceEdit> Compute<T>(IReadOnlyList<T> left, IReadOnlyList<T> right, IEqualityComparer<T> comparer = null)
        {
            comparer ??= EqualityComparer<T>.Default;
            int n = left.Count, m = right.Count;
            // common[i, j] is the length of the longest common subsequence of left[i..] and right[j..].
            var common = new int[n + 1, m + 1];
            for (var i = n - 1; i >= 0; i--)
                for (var j = m - 1; j >= 0; j--)
                    common[i, j] = comparer.Equals(left[i], right[j])
                        ? common[i + 1, j + 1] + 1
                        : System.Math.Max(common[i + 1, j], common[i, j + 1]);

            var edits = new List<SequenceEdit>();
            int l = 0, r = 0;
            while (l < n && r < m)
            {
                if (comparer.Equals(left[l], right[r]))
                    edits.Add(new SequenceEdit { Kind = SequenceEditKind.Same, Left = l++, Right = r++ });
                else if (common[l + 1, r] >= common[l, r + 1])
                    edits.Add(new SequenceEdit { Kind = SequenceEditKind.Removed, Left = l++ });
                else
                    edits.Add(new SequenceEdit { Kind = SequenceEditKind.Added, Right = r++ });
            }
            while (l < n) edits.Add(new SequenceEdit { Kind = SequenceEditKind.Removed, Left = l++ });
            while (r < m) edits.Add(new SequenceEdit { Kind = SequenceEditKind.Added, Right = r++ });
            return edits;
        }
    }
}
