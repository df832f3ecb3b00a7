using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Patterns;

/// <summary>
/// A figure of PatternSize chord matches, taken at an offset into a staff's matches, and every
/// place it recurs: the same chord qualities on roots the same semitones apart. Occurrences do
/// not overlap each other or matches already claimed.
/// </summary>
internal class MelodicPattern : IIntervalPattern
{
    public int PatternSize { get; }

    /// <summary>
    /// Each match's root in semitones above the first one's.
    /// </summary>
    public List<short> SemitoneIntervals { get; }

    public Dictionary<int, List<ScorePatternMatch>> Occurrences { get; } = new Dictionary<int, List<ScorePatternMatch>>();

    /// <summary>
    /// Larger and more frequent figures of better matches score higher.
    /// </summary>
    public double Score => Occurrences.Values.SelectMany(o => o).DefaultIfEmpty().Average(m => m?.Score ?? 0) * PatternSize * Occurrences.Count;

    public MelodicPattern(int offset, int patternSize, List<ScorePatternMatch> matches, HashSet<int> usedIndices)
    {
        PatternSize = patternSize;
        var figure = matches.Skip(offset).Take(patternSize).ToList();
        SemitoneIntervals = Shape(figure);
        var qualities = figure.Select(m => m.Interval).ToList();

        for (var start = 0; start + patternSize <= matches.Count; start++)
        {
            if (Enumerable.Range(start, patternSize).Any(usedIndices.Contains)
                || Occurrences.Keys.Any(o => start < o + patternSize))
                continue;
            var run = matches.Skip(start).Take(patternSize).ToList();
            if (Shape(run).SequenceEqual(SemitoneIntervals) && run.Select(m => m.Interval).SequenceEqual(qualities))
                Occurrences[start] = run;
        }
    }

    private static List<short> Shape(List<ScorePatternMatch> run) =>
        run.Select(m => (short) ((m.RootNote.ToNoteName() - run[0].RootNote.ToNoteName() + 12) % 12)).ToList();

    /// <summary>
    /// Marks every occurring match as this pattern's.
    /// </summary>
    public void ClaimMelodicPatterns()
    {
        foreach (var match in Occurrences.Values.SelectMany(o => o))
            match.Pattern = this;
    }
}
