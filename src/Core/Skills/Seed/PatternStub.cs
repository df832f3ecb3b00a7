using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Patterns;
using Veldetro.Core.Sounds.Intervals;

namespace Veldetro.Core.Skills.Seed
{
    public class PatternStub
    {
        public static readonly List<PatternStub> CommonPatterns = new()
        {
            new PatternStub("Major Triad", true, 0, 4, 7),
            new PatternStub("Major Triad", false, 7, 4, 0),
            new PatternStub("Minor Triad", true, 0, 3, 7),
            new PatternStub("Minor Triad", false, 7, 3, 0),
            new PatternStub("Dominant Seventh", true, 0, 4, 7, 10),
            new PatternStub("Octave", true, 0, 12),
        };

        public string Name { get; }

        public bool Ascending { get; }

        public short[] Semitones { get; }

        public PatternStub(string name, bool ascending, params short[] semitones)
        {
            Name = name;
            Ascending = ascending;
            Semitones = semitones;
        }

        public SkillPattern ToSkillPattern()
        {
            return new SkillPattern
            {
                Id = Name.Replace(" ", "") + (Ascending ? "+" : "-") + string.Join("_", Semitones),
                Name = Name,
                ChordInterval = MusicIntervals.FromSemitoneIntervals(false, Semitones.Select(s => (ushort) s).ToArray()),
            };
        }
    }
}
