/*
 * A closed range of measure indexes, the measure side of ScoreTimeRange next to BeatRange.
 */
namespace Veldetro.Core.Time
{
    /// <summary>
    /// Measure indexes from Minimum to Maximum, both inclusive.
    /// </summary>
    public class MeasureRange
    {
        public long Minimum { get; set; }
        public long Maximum { get; set; }

        public MeasureRange(long measure) : this(measure, measure)
        {
        }

        public MeasureRange(long minimum, long maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        /// <summary>
        /// Range is Maximum minus Minimum, so [2-2] gives 0 while ContainsValue still accepts one
        /// measure.
        /// </summary>
        public long Range => Maximum - Minimum;

        public bool ContainsValue(long measure) => measure >= Minimum && measure <= Maximum;

        public override string ToString() => $"M[{Minimum}-{Maximum}]";
    }
}
