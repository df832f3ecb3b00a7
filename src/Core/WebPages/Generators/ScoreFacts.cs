using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// What the page knows about a score before saying anything: the key, the
    /// meter, and how many measures it runs. Read from the score's xml so no
    /// author restates the key.
    /// </summary>
    public class ScoreFacts
    {
        public KeySignature Key { get; private set; }

        public int Beats { get; private set; }

        public int BeatType { get; private set; }

        public int Measures { get; private set; }

        /// <summary>
        /// "in D Major, 2/4, 96 bars long", the line a reader sees above the
        /// notes.
        /// </summary>
        public string Summary
        {
            get
            {
                var parts = new List<string>();

                if (Key != null)
                {
                    parts.Add("in " + Key.GetName(" "));
                }

                // BeatType is printed unchecked; it is set together with Beats, so a positive
                // Beats means both were read.
                if (Beats > 0)
                {
                    parts.Add($"{Beats}/{BeatType}");
                }

                // Always present, even at zero: "0 bars long" when the score has no measures.
                parts.Add($"{Measures} bar{(Measures == 1 ? "" : "s")} long");

                return string.Join(", ", parts);
            }
        }

        /// <summary>
        /// The key, meter, and measure count written into the score, read rather
        /// than restated.
        /// </summary>
        public static ScoreFacts Read(string xml)
        {
            var facts = new ScoreFacts();

            // Counts opening measure tags by pattern; the space or bracket after the name keeps
            // tags like measure-numbering out of the count.
            // A part-by-part score repeats every measure in each part, so only the first part is
            // counted when a part opens before any measure.
            var firstPart = System.Text.RegularExpressions.Regex.Match(xml, @"<part[ >][\s\S]*?</part>");
            var firstMeasure = System.Text.RegularExpressions.Regex.Match(xml, "<measure[ >]");
            var measureScope = firstPart.Success && firstMeasure.Success && firstPart.Index < firstMeasure.Index
                ? firstPart.Value
                : xml;
            facts.Measures = System.Text.RegularExpressions.Regex.Matches(measureScope, "<measure[ >]").Count;

            // Only the first beats and beat-type in the score are read, so a later meter change
            // does not show in the summary.
            var beats = System.Text.RegularExpressions.Regex.Match(xml, @"<beats>(\d+)</beats>");
            var type  = System.Text.RegularExpressions.Regex.Match(xml, @"<beat-type>(\d+)</beat-type>");

            // Both must be found, or the meter stays zero and the summary leaves it out.
            if (beats.Success && type.Success)
            {
                facts.Beats = int.Parse(beats.Groups[1].Value);
                facts.BeatType = int.Parse(type.Groups[1].Value);
            }

            var fifths = System.Text.RegularExpressions.Regex.Match(xml, @"<fifths>(-?\d+)</fifths>");

            if (fifths.Success)
            {
                var mode = System.Text.RegularExpressions.Regex.Match(xml, @"<mode>([a-zA-Z]+)</mode>");

                // Any mode other than minor, or no mode tag at all, is read as major.
                var keyMode = mode.Success && mode.Groups[1].Value.Equals("minor", StringComparison.OrdinalIgnoreCase)
                    ? SongKeyMode.Minor
                    : SongKeyMode.Major;

                try
                {
                    // An out-of-range fifths count is expected to throw ArgumentException, which
                    // the catch below turns into a null Key.
                    var note = CircleOfFifths.GetNoteProperNameByFifths(int.Parse(fifths.Groups[1].Value), keyMode);

                    facts.Key = new KeySignature(note, keyMode);
                }
                catch (ArgumentException)
                {
                    // An out-of-range count: no key is better than a made-up one.
                }
            }

            return facts;
        }

        public override string ToString() => "<" + Summary + " />";
    }
}
