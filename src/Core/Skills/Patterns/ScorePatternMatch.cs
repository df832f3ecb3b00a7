using System.Collections.Generic;
using IZ.Core.Contexts;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Patterns;

/// <summary>
/// A run of marks found to sound one chord, how well they match it, and the melodic pattern
/// that claimed it, if any.
/// </summary>
internal class ScorePatternMatch : Chord
{
    public double Score { get; }
    public List<Mark> Marks { get; }
    public MelodicPattern Pattern { get; set; }

    public ScorePatternMatch(IZContext context, NoteProperName rootNote, MusicInterval interval, SongKeyMode mode, double score, List<Mark> marks)
        : base(rootNote, interval, mode)
    {
        Context = context;
        Score = score;
        Marks = marks;
    }
}
