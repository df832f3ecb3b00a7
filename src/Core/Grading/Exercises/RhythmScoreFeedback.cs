/*
 * Turns a finished rhythm round's grading into text for each expected onset, and finds the score
 * notes drawn at an onset. Labels read game.Result. Each extra tap is attributed to the onset
 * whose time is nearest the time it was measured against, so it appears beside that onset's own
 * result.
 */
using System;
using System.Globalization;
using System.Linq;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>Cursor notes and tap feedback labels.</summary>
    public static class RhythmScoreFeedback
    {
        public static string ShortLabel(RhythmTrainingGame game, int onsetIndex)
        {
            // Extras are skipped here because their ExpectedIndex is -1.
            var match = game.Result?.Results.FirstOrDefault(r => !r.Extra && r.ExpectedIndex == onsetIndex);
            if (match == null)
            {
                // With no graded result yet, or no row for this index, the label is empty.
                return "";
            }

            // Signed milliseconds, e.g. an error of -0.012 s gives "-12".
            var main = match.Miss ? "Miss" : Math.Round(match.ErrorSeconds * 1000).ToString("+0;-0;0", CultureInfo.InvariantCulture);
            var extras = ExtrasFor(game, onsetIndex).Count();
            return extras > 0 ? main + "\n" + extras + " extra" : main;
        }

        /// <summary>
        /// Returns every played, untied note at the onset's beat across all staves, not only the
        /// staff that supplied the onset.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Note> Notes(ScorePart part, RhythmOnset onset) =>
            part.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks)
                .Where(m => m.BeatNumber == onset.Beat && RhythmOnsets.IsAttack(m))
                .SelectMany(m => m.Notes)
                .Where(n => !n.Flags.HasFlag(NoteFlag.Rest) && !NoteFlags.IsTiedToPriorNote(n.Flags));

        public static string Label(RhythmTrainingGame game, int onsetIndex)
        {
            var match = game.Result?.Results.FirstOrDefault(r => !r.Extra && r.ExpectedIndex == onsetIndex);
            if (match == null)
            {
                // The label is 1-based: onset 0 reads "Tap 1".
                return "Tap " + (onsetIndex + 1);
            }

            var line = game.Result.DescribeLine(match);
            foreach (var extra in ExtrasFor(game, onsetIndex))
            {
                line += "; " + game.Result.DescribeLine(extra);
            }

            return line;
        }

        private static System.Collections.Generic.IEnumerable<RhythmTapResult> ExtrasFor(
            RhythmTrainingGame game, int onsetIndex)
        {
            if (game.Result == null) return Enumerable.Empty<RhythmTapResult>();
            // Ties in distance go to the lower onset index, because OrderBy keeps input order for
            // equal keys.
            return game.Result.Results.Where(extra => extra.Extra &&
                Enumerable.Range(0, game.Onsets.Count)
                    .OrderBy(i => Math.Abs(game.Onsets[i].Seconds - extra.ExpectedSeconds)).First() == onsetIndex);
        }
    }
}
