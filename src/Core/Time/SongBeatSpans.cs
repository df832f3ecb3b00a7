using System;

namespace Veldetro.Core.Time
{
    public static class SongBeatSpans
    {
        public static long GetBeatEndNumber(this IBeatSpan span) => span.BeatNumber + span.BeatDuration;

        public static BeatRange GetBeatRange(this IBeatSpan span) => new BeatRange(span.BeatNumber, span.GetBeatEndNumber());

        /// <summary>
        /// The end is exclusive, except that a span of no length still holds its own start.
        /// </summary>
        public static bool ContainsBeatNumber(this IBeatSpan span, long beatNumber) =>
            beatNumber >= span.BeatNumber && (beatNumber < span.GetBeatEndNumber() || beatNumber == span.BeatNumber);

        public static bool ContainsBeatNumber(this IBeatSpan span, IBeatNumber beat) => span.ContainsBeatNumber(beat.BeatNumber);

        /// <summary>
        /// A span of no length counts as one beat long, so it overlaps the range it sits in.
        /// </summary>
        public static bool OverlapsWithBeatRange(this IBeatSpan span, IBeatSpan range) =>
            span.BeatNumber < range.BeatNumber + Math.Max(1, range.BeatDuration)
            && range.BeatNumber < span.BeatNumber + Math.Max(1, span.BeatDuration);

        public static bool IsWithinBeatConstraint(this IConstrainedBeatSpan span, IBeatSpan range) =>
            span.ConstrainOnset ? range.ContainsBeatNumber(span.BeatNumber) : span.OverlapsWithBeatRange(range);
    }
}
