using System.Collections.Generic;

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
    }
}
