/*
 * Holds one modulator record and merges the four modulator lists that reach a zone. Two modulators
 * count as the same when Source, Destination and AmountSource match. Within one level a local
 * entry replaces a matching global one; across levels a matching preset modulator adds its Amount
 * to the instrument's. All merging works on clones, so the input lists stay untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Synths.Sf2
{
    public sealed class Sf2Modulator : IEquatable<Sf2Modulator>
    {
        public ushort Source { get; set; }
        public ushort Destination { get; set; }
        public short Amount { get; set; }
        public ushort AmountSource { get; set; }
        public ushort Transform { get; set; }

        /// <summary>
        /// Identity for merging only; Amount and Transform are ignored here, unlike in Equals.
        /// </summary>
        public bool SameAs(Sf2Modulator other) => Source == other.Source && Destination == other.Destination && AmountSource == other.AmountSource;

        public static List<Sf2Modulator> Resolve(IReadOnlyList<Sf2Modulator> instrumentGlobal,
                                                 IReadOnlyList<Sf2Modulator> instrumentLocal,
                                                 IReadOnlyList<Sf2Modulator> presetGlobal,
                                                 IReadOnlyList<Sf2Modulator> presetLocal)
        {
            var result = Override(instrumentGlobal, instrumentLocal);
            foreach (var preset in Override(presetGlobal, presetLocal))
            {
                var current = result.FirstOrDefault(m => m.SameAs(preset));
                // The sum is clamped to the short range, so 32000 plus 1000 gives 32767; a preset
                // modulator with no instrument match is appended instead.
                if (current != null)
                    current.Amount = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, current.Amount + preset.Amount));
                else
                    result.Add(preset);
            }
            return result;
        }

        /// <summary>
        /// Keeps the global modulators that no local entry matches, then appends all local ones
        /// after them.
        /// </summary>
        private static List<Sf2Modulator> Override(IReadOnlyList<Sf2Modulator> global, IReadOnlyList<Sf2Modulator> local)
        {
            var result = global.Where(g => !local.Any(l => l.SameAs(g))).Select(m => m.Clone()).ToList();
            result.AddRange(local.Select(m => m.Clone()));
            return result;
        }

        public Sf2Modulator Clone() => new() { Source = Source, Destination = Destination, Amount = Amount, AmountSource = AmountSource, Transform = Transform };
        public bool Equals(Sf2Modulator other) => other != null && SameAs(other) && Amount == other.Amount && Transform == other.Transform;
        public override bool Equals(object obj) => Equals(obj as Sf2Modulator);
        public override int GetHashCode() => (Source << 16 | Destination) ^ (AmountSource << 8) ^ Amount ^ (Transform << 4);
    }
}
