using System;
using System.Linq;

namespace Veldetro.Core.Skills.Chords
{
    public static class ChordQualities
    {
        private static readonly (string prefix, ChordQuality quality)[] Prefixes =
        {
            ("major", ChordQuality.Major), ("maj", ChordQuality.Major), ("dominant", ChordQuality.Major), ("dom", ChordQuality.Major),
            ("minor", ChordQuality.Minor), ("min", ChordQuality.Minor),
            ("augmented", ChordQuality.Augmented), ("aug", ChordQuality.Augmented),
            ("diminished", ChordQuality.Diminished), ("dim", ChordQuality.Diminished),
            ("suspended", ChordQuality.Suspended), ("sus", ChordQuality.Suspended),
        };

        /// <summary>
        /// Splits a chord name into its quality and the rest of the name, the alteration: "min7b5"
        /// gives (Minor, "7b5"). A name with no known quality gives (None, null).
        /// </summary>
        public static (ChordQuality quality, string alteration) FromString(string name)
        {
            var text = name?.Trim() ?? "";
            var match = Prefixes.FirstOrDefault(p => text.StartsWith(p.prefix, StringComparison.OrdinalIgnoreCase));
            if (match.prefix == null)
                return (ChordQuality.None, null);
            return (match.quality, text.Substring(match.prefix.Length).Trim(' ', '-'));
        }
    }
}
