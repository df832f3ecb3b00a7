using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Synths
{
    /// <summary>
    /// A resonator makes no sound of its own: the part just below it in the keyboard layout
    /// excites it, so the resonance only sounds where that part sounds.
    /// </summary>
    public static class SynthExcitation
    {
        /// <summary>Why the parts, lowest key first, cannot be excited as laid out, or null when
        /// they can.</summary>
        public static string Problem(IReadOnlyList<(SynthEngineKind Engine, IReadOnlyList<int> Values)> parts)
        {
            for (var i = 0; i < parts.Count; i++)
            {
                if (parts[i].Engine != SynthEngineKind.Resonator) continue;
                if (parts[i].Values == null) return "This resonator's sound could not be read.";
                if (i == 0) return "A resonator needs a sound just below it to excite it.";
                if (parts[i - 1].Engine == SynthEngineKind.Resonator)
                    return "A resonator cannot be excited by another resonator; put a sound just below it.";
            }
            return null;
        }

        /// <summary>The sections grouped as they sound: each sounding section with the resonators
        /// it excites, under the engine of the section that owns the group.</summary>
        public static List<(SynthEngineKind KitOwner, IReadOnlyList<int> Members)> Parts(IReadOnlyList<InstrumentSynthFile> files)
        {
            var parts = new List<(SynthEngineKind KitOwner, IReadOnlyList<int> Members)>();
            for (var i = 0; i < files.Count; i++)
            {
                if (Source(files, i) >= 0 && parts.Count > 0)
                    ((List<int>)parts[^1].Members).Add(i);
                else
                    parts.Add((Engine(files[i]), new List<int> { i }));
            }
            return parts;
        }

        /// <summary>The sections a note routed to one section plays: its whole group, so a
        /// resonance starts with the hit that excites it.</summary>
        public static IEnumerable<int> NoteTargets(IReadOnlyList<(SynthEngineKind KitOwner, IReadOnlyList<int> Members)> parts, int section) =>
            parts.Select(p => p.Members).FirstOrDefault(m => m.Contains(section)) ?? new[] { section };

        /// <summary>The section whose sound excites section <paramref name="i"/>: the one just
        /// below a resonator, unless that is a resonator too; -1 for none.</summary>
        public static int Source(IReadOnlyList<InstrumentSynthFile> files, int i) =>
            i > 0 && i < files.Count && Engine(files[i]) == SynthEngineKind.Resonator && Engine(files[i - 1]) != SynthEngineKind.Resonator
                ? i - 1
                : -1;

        /// <summary>Whether changing parameter <paramref name="index"/> of an engine's patch changes
        /// how the sound is wired (a DX7 algorithm routes the operators anew), so a running voice
        /// cannot take it in place and is rebuilt.</summary>
        public static bool Rewires(SynthEngineKind? engine, int index)
        {
            var parameters = SynthEngineDescriptor.For(engine)?.Parameters;
            return parameters != null && index >= 0 && index < parameters.Count && parameters[index].Id == "algorithm";
        }

        private static SynthEngineKind Engine(InstrumentSynthFile file) => file?.EngineKind ?? SynthEngineKind.SoundFont;
    }
}
