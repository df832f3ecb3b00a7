using System;
using System.Collections.Generic;
using Veldetro.Core.Engraving.Engravings;

namespace Veldetro.Core.Sounds.Notes
{
    /// <summary>
    ///     Operations against the <see cref="BeatFragment" /> type.
    /// </summary>
    public static class BeatFragments
    {
        /// <summary>
        /// The index is cast straight to BeatFragment, so this order must match the enum's
        /// non-negative values. Quarter is 0, half 1, whole 2 and so on, each doubling the length.
        /// </summary>
        private static readonly List<string> BigNotes =
            new List<string>
            {
                "quarter",
                "half",
                "whole",
                "breve",
                "long",
                "maxima"
            };

        /// <summary>
        /// The index is negated before the cast: eighth gives -1, 16th gives -2 and 1024th gives
        /// -8. "quarter" also sits at 0 here, but the BigNotes lookup catches it first.
        /// </summary>
        private static readonly List<string> SmallNotes =
            new List<string>
            {
                "quarter",
                "eighth",
                "16th",
                "32nd",
                "64th",
                "128th",
                "256th",
                "512th",
                "1024th"
            };

        /// <summary>
        ///     Return a <see cref="BeatFragment" /> based on a English name. i.e. "quarter" of "16th".
        /// </summary>
        /// <param name="noteName">Name of the note.</param>
        /// <exception cref="ArgumentException">
        ///     Raised when the noteName provided does not fall within a set of permissible
        ///     values
        /// </exception>
        public static BeatFragment FromString(string noteName)
        {
            noteName = noteName.ToLower();

            var idx = BigNotes.IndexOf(noteName);
            if (idx >= 0)
                return (BeatFragment)idx;

            idx = SmallNotes.IndexOf(noteName);
            if (idx >= 0)
                return (BeatFragment)(-1 * idx);

            // As a last resort, the enum member names are tried case-insensitively. Enum.TryParse
            // also accepts numeric strings, so "3" parses to the value 3.
            if (!Enum.TryParse<BeatFragment>(noteName, true, out var length))
                throw new ArgumentException($"Could not convert {noteName} to a BeatFragment");

            return length;
        }

        /// <summary>
        ///     Return a double that represents how much (in quarter notes) a <see cref="BeatFragment" /> takes within
        ///     a song. Optionally a number of dots can be specified for the extended note.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <param name="dots">The dots.</param>
        public static double GetQuarterNoteCount(this BeatFragment length, int dots = 0)
        {
            // The enum value is a power-of-two exponent relative to a quarter note: -1 gives 0.5
            // and 2 gives 4.
            var n = (int)length;
            var bl = 1.0;
            if (n < 0)
                bl = 1 / Math.Pow(2, Math.Abs(n));
            else if (n > 0)
                bl = Math.Pow(2, n);

            // Each dot adds half of what the previous dot added. A dotted half is 2 + 1 = 3
            // quarters, and a double-dotted quarter is 1 + 0.5 + 0.25 = 1.75. Zero or negative
            // dots add nothing.
            var dotLength = 0.5;
            var duration = 0.0;
            for (; dots > 0; dots--)
            {
                duration += bl * dotLength;
                dotLength /= 2;
            }

            return bl + duration;
        }

        /// <summary>
        ///     Return true when the beat fragment should be filled in.
        /// </summary>
        /// <param name="bf">The bf.</param>
        public static bool IsFilled(this BeatFragment bf) => (int)bf <= 0;

        /// <summary>
        ///     Return true when the beat fragment should have a "stem".
        /// </summary>
        /// <param name="bf">The bf.</param>
        public static bool HasStem(this BeatFragment bf) => (int)bf <= 1;

        /// <summary>
        ///     Return the number eighth, sixteenth, thirty-second, etc extensions for a note.
        ///     i.e. 1 for a eighth note; 2 for a 16th note;
        /// </summary>
        /// <param name="bf">The bf.</param>
        public static int FlagCount(this BeatFragment bf) => (int)bf < 0 ? Math.Abs((int)bf) : 0;

        /// <summary>
        ///     Return a double that represents how much (in whole notes) a <see cref="BeatFragment" /> takes within
        ///     a song. Optionally a number of dots can be specified for the extended note.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <param name="dots">The dots.</param>
        public static double GetWholeNoteCount(this BeatFragment length, int dots = 0) =>
            GetQuarterNoteCount(length, dots) / 4;

        /// <summary>
        ///     Return the count for a fragment with a given <paramref name="divisions" />
        ///     number of counts per quarter note. NOTE: This method will truncate fractional counts.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <param name="divisions">The divisions.</param>
        public static long GetMilliBeatCount(this BeatFragment length, long divisions) =>
            (long)(divisions * GetQuarterNoteCount(length));

        /// <summary>
        ///     Turns the english name of a note into the # of quarter notes covered by the note. i.e.
        ///     1 for quarter; 0.5 for eighth;
        /// </summary>
        /// <returns>System.Double.</returns>
        public static double GetQuarterNoteCount(string noteName) => GetQuarterNoteCount(FromString(noteName));

        /// <summary>
        ///     The inverse of <see cref="GetMilliBeatCount" />. Given a <paramref name="duration" /> and
        ///     collection of <paramref name="divisions" /> in a quarter note, determin the <see cref="BeatFragment" />
        ///     that best represents the duration. NOTE: the duration will be rounded down to the nearest
        ///     fragment.
        /// </summary>
        /// <param name="duration">The duration.</param>
        /// <param name="divisions">The divisions.</param>
        public static BeatFragment FromMilliBeats(long duration, long divisions)
        {
            // Walks from the longest fragment down and returns the first whose tick count fits,
            // ignoring dots. With 480 divisions, 700 ticks gives a quarter, since a half needs
            // 960.
            for (var i = (int)BeatFragment.Quintuple; i >= (int)BeatFragment.TenTwentyFourth; i--) {
                var fragment = (BeatFragment)i;
                var mb = GetMilliBeatCount(fragment, divisions);
                if (duration >= mb)
                    return fragment;
            }

            // Durations shorter than every fragment, including zero or negative ones, still get
            // the shortest fragment.
            return BeatFragment.TenTwentyFourth;
        }

        /// <summary>
        ///     Return the <see cref="GlyphName" /> that most closely translates into a
        ///     the same <see cref="BeatFragment" />.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <param name="rest">if set to <c>true</c> [rest].</param>
        public static GlyphName ToGlyphName(this BeatFragment length, bool rest)
        {
            // Notes shorter than a quarter use the quarter glyph
            if (!rest && (int)length < 0)
                length = BeatFragment.Quarter;

            var restOffset = rest ? 17 : 1;

            // For a note, a quarter (0) gives 1 + 5 = 6, and each longer fragment gives one less.
            // A quarter rest gives 17 + 5 = 22, and an eighth rest gives 23.
            var noteOffset = 5 - (int)length;

            return (GlyphName)(restOffset + noteOffset);
        }
    }
}
