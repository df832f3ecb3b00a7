using System;
using System.Linq;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Xml.MusicXml
{
    /// <summary>
    /// Reads the instrument from the name a score gives it, such as "Acoustic Grand Piano",
    /// "Violoncello" or "Alto Sax".
    /// </summary>
    public static class InstrumentTypes
    {
        private static readonly (string Word, InstrumentType Type)[] Words = Enum.GetValues<InstrumentType>()
            .Where(t => t != InstrumentType.Unknown)
            .Select(t => (t.ToString().ToLowerInvariant(), t))
            .Concat(new[]
            {
                ("vocal", InstrumentType.Voice), ("soprano", InstrumentType.Voice), ("alto", InstrumentType.Voice),
                ("tenor", InstrumentType.Voice), ("baritone", InstrumentType.Voice), ("choir", InstrumentType.Voice),
                ("sax", InstrumentType.Saxophone), ("percussion", InstrumentType.Drum), ("keyboard", InstrumentType.Piano),
            })
            .ToArray();

        /// <summary>
        /// The word ending last in the name wins, as the instrument is named last ("Bass Clarinet",
        /// "Tenor Saxophone"); of two words ending together the longer wins ("French Horn").
        /// </summary>
        public static InstrumentType FromString(string name, InstrumentType fallback)
        {
            if (string.IsNullOrWhiteSpace(name)) return fallback;
            var letters = new string(name.Where(char.IsLetter).ToArray()).ToLowerInvariant();
            if (Enum.TryParse(letters, true, out InstrumentType exact) && Enum.IsDefined(exact)) return exact;

            var best = ((InstrumentType Type, int End, int Length)?)null;
            foreach (var (word, type) in Words)
            {
                var at = letters.LastIndexOf(word, StringComparison.Ordinal);
                if (at < 0) continue;
                var end = at + word.Length;
                if (best == null || end > best.Value.End || (end == best.Value.End && word.Length > best.Value.Length))
                    best = (type, end, word.Length);
            }
            return best?.Type ?? fallback;
        }
    }
}
