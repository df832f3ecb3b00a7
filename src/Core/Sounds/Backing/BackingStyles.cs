/*
 * Holds the fixed set of backing styles, each pairing a bass pattern, a drum pattern and genre
 * flags, and finds them by id or by genre. BackingPlan.For picks its style through ById.
 * BackingSettings.Normalized clears any StyleId that ById cannot find.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Sounds.Patterns;

namespace Veldetro.Core.Sounds.Backing
{
    public static class BackingStyles
    {
        /// <summary>
        /// ForGenre returns styles in this list order, so ForGenre(Blues) gives Shuffle, Walking
        /// Blues, then Boogie Woogie. Ids must stay distinct, because ById returns only the first
        /// match.
        /// </summary>
        public static IReadOnlyList<BackingStyle> All { get; } = new[]
        {
            new BackingStyle("rock-eighths", "Rock Eighths", MusicGenre.Generic | MusicGenre.Rock | MusicGenre.Pop, BassPattern.AlternatingOctaves, DrumPatterns.Rock),
            new BackingStyle("pop-ballad", "Ballad", MusicGenre.Pop | MusicGenre.Gospel | MusicGenre.Soul | MusicGenre.Classical | MusicGenre.Children, BassPattern.SimultaneousOctaves, DrumPatterns.Ballad),
            new BackingStyle("blues-shuffle", "Shuffle", MusicGenre.Blues, BassPattern.ShuffleFourthFifth, DrumPatterns.Shuffle),
            new BackingStyle("blues-walking", "Walking Blues", MusicGenre.Blues, BassPattern.WalkingBass, DrumPatterns.Shuffle),
            new BackingStyle("boogie-woogie", "Boogie Woogie", MusicGenre.Blues | MusicGenre.Rock, BassPattern.BoogieWoogie, DrumPatterns.Shuffle),
            new BackingStyle("jazz-swing", "Swing", MusicGenre.Jazz, BassPattern.WalkingBassFlatSeventh, DrumPatterns.Swing),
            new BackingStyle("jazz-bossa", "Bossa", MusicGenre.Jazz | MusicGenre.Flamenco, BassPattern.BoxPattern, DrumPatterns.Bossa),
            new BackingStyle("country-train", "Country", MusicGenre.Country, BassPattern.AlternatingOctaves, DrumPatterns.Country),
        };

        /// <summary>
        /// Exact, case-sensitive match; a null id returns null at once, the same as an unknown one.
        /// </summary>
        public static BackingStyle ById(string id) => id == null ? null : All.FirstOrDefault(s => s.Id == id);

        /// <summary>
        /// The styles sharing a genre with the given ones, in list order; none for Unknown.
        /// </summary>
        public static IEnumerable<BackingStyle> ForGenre(MusicGenre genres) =>
            All.Where(s => (s.Genres & genres) != MusicGenre.Unknown);
    }
}
