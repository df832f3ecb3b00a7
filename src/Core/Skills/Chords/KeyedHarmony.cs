using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Skills.Chords
{
    /// <summary>
    /// A chord symbol: its chord, an optional bass (slash) chord and any altered degrees.
    /// </summary>
    public class KeyedHarmony : IHarmony
    {
        public Chord Root { get; }
        public Chord Bass { get; }
        public IChord RootHarmony => Root;
        public IChord BassHarmony => Bass;
        public List<HarmonicAlteration> HarmonicAlterations { get; }

        public KeyedHarmony(Chord root, Chord bass, params HarmonicAlteration[] alterations)
        {
            Root = root;
            Bass = bass;
            HarmonicAlterations = alterations?.ToList() ?? new List<HarmonicAlteration>();
        }

        public override string ToString() => Bass == null ? $"{Root}" : $"{Root}/{Bass.RootNote}";
    }
}
