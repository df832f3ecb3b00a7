/*
 * A closed range of beats that also serves as an IBeatSpan, starting at Minimum and lasting
 * Maximum minus Minimum.
 */
namespace Veldetro.Core.Time
{
    /// <summary>
    /// Beats from Minimum to Maximum, both inclusive; Maximum is also the span's end number.
    /// </summary>
    public class BeatRange : IBeatSpan
    {
        public long Minimum { get; set; }
        public long Maximum { get; set; }

        public BeatRange(long beat) : this(beat, beat)
        {
        }

        public BeatRange(long minimum, long maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        /// <summary>
        /// Range is a difference, not a count: [4-6] gives 2, though ContainsValue accepts three
        /// beats, and [4-4] gives 0.
        /// </summary>
        public long Range => Maximum - Minimum;

        public long BeatNumber => Minimum;

        public long BeatDuration => Range;

        public long GetBeatEndNumber() => Maximum;

        public bool ContainsValue(long beat) => beat >= Minimum && beat <= Maximum;

        /// <summary>
        /// This check includes Maximum, unlike the span helpers, whose end is exclusive.
        /// </summary>
        public bool ContainsBeat(IBeatNumber beat) => ContainsValue(beat.BeatNumber);

        public override string ToString() => $"[{Minimum}-{Maximum}]";
    }
}
