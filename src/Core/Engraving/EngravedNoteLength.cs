/*
 * Splits a beat length into a base note value plus augmentation dots, and keeps in Remainder any
 * length the dots cannot express. The constructor gets the base fragment and its exact length from
 * BeatFragments, then takes off dots greedily, each worth half of the one before.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Engraving
{
    [ApiDocs("Parsed version of a BeatDiv that is applicable for sheet music")]
    public class EngravedNoteLength : TransientObject, IAmInternal
    {
        public EngravedNoteLength(long beats, long divisions) : base()
        {
            BeatFragment = Sounds.Notes.BeatFragments.FromMilliBeats(beats, divisions);
            var baseBeats = Sounds.Notes.BeatFragments.GetMilliBeatCount(BeatFragment, divisions);
            var remainder = beats - baseBeats;

            // A length no longer than the base gets no dots, and the zero or negative difference
            // is stored as Remainder.
            if (remainder <= 0)
            {
                // Should never happen...
                Remainder = remainder;
                return;
            }

            // Each dot adds half of the previous addition. With a base of 1000 and beats 1750, the
            // dots take 500 and then 250, giving DotCount 2 and Remainder 0. Integer halving ends
            // the loop once match reaches 0.
            var match = baseBeats / 2;
            while (remainder > 0 && match > 0 && remainder >= match)
            {
                DotCount++;
                remainder -= match;
                match /= 2;
            }

            Remainder = remainder;
        }

        [ApiDocs("The top-level whole/half/quarter/etc. note length")]
        public Sounds.Notes.BeatFragment BeatFragment { get; set; }

        [ApiDocs("How many dots are in the partition?")]
        public int DotCount { get; set; }

        [ApiDocs("Hopefully this is always zero...")]
        public long Remainder
        {
            get; set;
        }

        public bool HasStaff => Sounds.Notes.BeatFragments.HasStem(BeatFragment);

        public int FlagCount => Sounds.Notes.BeatFragments.FlagCount(BeatFragment);

        private string GetDots()
        {
            var dots = "";
            for (int i = 0; i < DotCount; i++) dots += ".";
            return dots;
        }

        public override string ToString() => $"<{BeatFragment}{GetDots()} Flags={FlagCount}{(Remainder == 0 ? "" : $"Remainder={Remainder}")}>";
    }
}
