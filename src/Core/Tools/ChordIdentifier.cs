using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.WebPages.Generators;

namespace Veldetro.Core.Tools
{
    /// <summary>
    /// The chords the chord finder names: each of the twelve roots, spelled as the chord pages spell
    /// it, in every quality it knows.
    /// </summary>
    public static class ChordIdentifier
    {
        static readonly MusicInterval[] Qualities =
        {
            MusicInterval.ThirdMajor | MusicInterval.Fifth,
            MusicInterval.ThirdMinor | MusicInterval.Fifth,
            MusicInterval.ThirdMinor | MusicInterval.FifthDim,
            MusicInterval.ThirdMajor | MusicInterval.SixthMinor,
            MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor,
            MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor,
            MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor,
            MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SeventhMinor,
            MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SixthMajor,
            MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMajor,
            MusicInterval.SecondMajor | MusicInterval.Fifth,
            MusicInterval.Fourth | MusicInterval.Fifth,
            MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SecondMajor2,
            MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SixthMajor,
            MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SixthMajor,
        };

        static List<ChordSpelling> _spellings;

        /// <summary>Built once, roots in the pages' order and qualities in the order above.</summary>
        public static IReadOnlyList<ChordSpelling> Spellings => _spellings ??= ChordPageGenerator.Roots
            .SelectMany(root => Qualities.Select(q => new ChordSpelling(root, q, ChordSpelling.ModeFor(q))))
            .ToList();
    }
}
