using System.Globalization;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// Names a note's position on its staff in words: "third space of the
    /// treble staff", or "space immediately below the treble staff".
    /// </summary>
    /// <remarks>
    /// The frame is the engine's staff-step math
    /// (<see cref="ClefSigns.GetStepsAboveBottomLine"/>): steps above the
    /// clef's bottom line, even = line, odd = space.
    /// </remarks>
    public static class NoteReadingStaff
    {
        private const int StaffLines = 5;

        /// <summary>
        /// Describes the staff position of note <paramref name="name"/>/
        /// <paramref name="octave"/> on the staff of clef
        /// <paramref name="clef"/>, in words.
        /// </summary>
        public static string Describe(ClefSign clef, NoteProperName name, ushort octave)
        {
            // Only the note letter reaches the step math, so accidentals never move the described
            // position.
            int steps = ClefSigns.GetStepsAboveBottomLine(
                clef,
                NoteProperNames.ToNoteLetter(name),
                octave);

            // Within the five staff lines: even steps are lines (step 0 is the
            // bottom line), odd steps the spaces between them.
            if (steps >= 0 && steps <= 2 * StaffLines - 2)
            {
                if (steps % 2 == 0)
                {
                    return Ordinal(steps / 2 + 1) + " line of the " +
                        ClefName(clef) + " staff";
                }
                return Ordinal(steps / 2 + 1) + " space of the " +
                    ClefName(clef) + " staff";
            }

            // Outside the staff: every two steps outward is a ledger line; an
            // odd step count lands in the space beyond a line.
            bool above = steps > 2 * StaffLines - 2;
            int excess = above ? steps - (2 * StaffLines - 2) : -steps;
            string position = above ? "above" : "below";
            string near = position + " the " + ClefName(clef) + " staff";

            // A single step out is the space touching the staff, before any ledger line exists.
            if (excess == 1)
            {
                return "space immediately " + near;
            }

            // Even excess sits on ledger line excess/2. Odd excess is the space beyond ledger
            // (excess−1)/2, since integer division floors. Excess 3 reads "space above the first
            // ledger line".
            string ledger = Ordinal(excess / 2) + " ledger line " + near;
            return excess % 2 == 0 ? ledger : "space " + position + " the " + ledger;
        }

        private static string ClefName(ClefSign clef)
        {
            // Every clef other than Bass is described as treble.
            switch (clef)
            {
                case ClefSign.Bass:
                    return "bass";
                default:
                    return "treble";
            }
        }

        /// <summary>
        /// English ordinal for counts one to five; larger counts are written
        /// as digits.
        /// </summary>
        private static string Ordinal(int n)
        {
            switch (n)
            {
                case 1: return "first";
                case 2: return "second";
                case 3: return "third";
                case 4: return "fourth";
                case 5: return "fifth";
                // From six onward the output reads like "6 ledger line".
                default: return n.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
