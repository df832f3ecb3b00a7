/*
 * Describes one resolved preset and summarises which MIDI keys its zones cover. KeyCoverage unions
 * each zone's inclusive key range, and ContiguousRange scans that set for runs of consecutive
 * keys.
 */
using System.Collections.Generic;

namespace Veldetro.Core.Synths.Sf2
{
    public sealed class Sf2Preset
    {
        public string Name { get; set; } = "Preset";
        public ushort Bank { get; set; }
        public ushort Preset { get; set; }
        public List<Sf2Zone> Zones { get; set; } = new();

        public HashSet<int> KeyCoverage()
        {
            var result = new HashSet<int>();
            foreach (var z in Zones)
                for (int k = z.KeyLow; k <= z.KeyHigh; k++) result.Add(k);
            return result;
        }

        /// <summary>
        /// Returns the run containing key 60 as soon as it is found, otherwise the widest run with
        /// ties kept by the earlier one; runs 0-20 and 30-50 give (0, 20). Null when no key is
        /// covered.
        /// </summary>
        public (int Low, int High)? ContiguousRange()
        {
            var coverage = KeyCoverage(); (int Low, int High)? best = null;
            for (var start = 0; start <= 127; start++)
            {
                if (!coverage.Contains(start)) continue;
                var end = start; while (end < 127 && coverage.Contains(end + 1)) end++;
                if (start <= 60 && end >= 60) return (start, end);
                if (best == null || end - start > best.Value.High - best.Value.Low) best = (start, end);
                // Jumping to end lets the loop increment resume just past this run.
                start = end;
            }
            return best;
        }
    }
}
