/*
 * A named variant whose Weight sets its share of buckets. The weight defaults to 1, and a
 * non-positive weight gets no buckets.
 */
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Experiments
{
    public class ExperimentVariant : TransientObject
    {
        [Observable]
        public string? Name { get; set; }

        [Observable]
        public double Weight { get; set; } = 1;

        public override string ToString() =>
            $"{Name}({Weight:0.##})";
    }
}
