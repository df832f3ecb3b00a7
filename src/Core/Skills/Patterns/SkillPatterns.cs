using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Patterns;

public static class SkillPatterns
{
    /// <summary>
    /// The arpeggios of the key's seven triads, up and down: the id holds the name, then "+" (up)
    /// or "-" (down), then the semitones of each note above the chord's root, joined by "_".
    /// </summary>
    public static List<SkillPattern> PatternsForKey(this KeySignature key)
    {
        var notes = key.Scale.Notes;
        var patterns = new List<SkillPattern>();
        for (var degree = 0; degree < notes.Count; degree++)
        {
            var root = notes[degree].ToNoteName();
            var third = (short) ((notes[(degree + 2) % notes.Count].ToNoteName() - root + 12) % 12);
            var fifth = (short) ((notes[(degree + 4) % notes.Count].ToNoteName() - root + 12) % 12);
            var interval = MusicIntervals.FromSemitoneIntervals(false, (ushort) third, (ushort) fifth);
            var name = new KeyedChord(notes[degree], interval, key).ToString();
            var steps = new[] { 0, third, fifth };
            patterns.Add(new SkillPattern { Id = name + "+" + string.Join("_", steps), Name = name, ChordInterval = interval });
            patterns.Add(new SkillPattern { Id = name + "-" + string.Join("_", steps.Reverse()), Name = name, ChordInterval = interval });
        }

        return patterns;
    }
}
