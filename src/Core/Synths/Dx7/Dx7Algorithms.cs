using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Synths.Dx7
{
    /// <summary>
    /// One of the 32 DX7 operator routings: which operators are carriers (audible), which operator each
    /// one modulates, and the feedback loop.
    /// </summary>
    public sealed class Dx7Algorithm
    {
        /// <summary>1 to 32, as the DX7 numbers them.</summary>
        public int Number { get; }

        /// <summary>Operator numbers (1 to 6) whose output the ear hears, low to high.</summary>
        public IReadOnlyList<int> Carriers { get; }

        /// <summary>Each (from, into): operator <c>from</c> phase-modulates operator <c>into</c>.</summary>
        public IReadOnlyList<(int From, int Into)> Modulations { get; }

        /// <summary>
        /// The feedback loop, from the operator feeding back to the operator receiving it; both are 0
        /// when the algorithm has none.
        /// </summary>
        public (int From, int To) Feedback { get; }

        internal Dx7Algorithm(int number, List<int> carriers, List<(int, int)> modulations, (int, int) feedback)
        {
            Number = number;
            Carriers = carriers;
            Modulations = modulations;
            Feedback = feedback;
        }
    }

    /// <summary>
    /// The 32 DX7 algorithms, held as flags per operator: how each operator joins its bus, which bus
    /// it reads its modulation from, and where the feedback loop runs.
    ///
    /// Only these flags are stored. The wiring itself is worked out in <see cref="Dx7Algorithms"/>, by
    /// replaying the joins an operator at a time.
    /// </summary>
    public static class Dx7Algorithms
    {
        /// <summary>
        /// Takes the stored algorithm byte, 0 to 31, so stored 0 is algorithm 1; anything outside
        /// that range throws.
        /// </summary>
        public static Dx7Algorithm Get(int stored) => All[stored];

        /// <summary>
        /// Operator flags are written 6, 5, 4, 3, 2, 1. Bits 0 and 1 name the bus this operator's output
        /// goes to, bus 0 being the audible output; bit 2 whether it adds to what is already on that bus;
        /// bits 4 and 5 the bus it takes its modulation from; bits 6 and 7 the feedback loop.
        /// </summary>
        public static readonly IReadOnlyList<int[]> Flags = new[]
        {
            new[] {0xc1, 0x11, 0x11, 0x14, 0x01, 0x14},
            new[] {0x01, 0x11, 0x11, 0x14, 0xc1, 0x14},
            new[] {0xc1, 0x11, 0x14, 0x01, 0x11, 0x14},
            new[] {0x41, 0x11, 0x94, 0x01, 0x11, 0x14},
            new[] {0xc1, 0x14, 0x01, 0x14, 0x01, 0x14},
            new[] {0x41, 0x94, 0x01, 0x14, 0x01, 0x14},
            new[] {0xc1, 0x11, 0x05, 0x14, 0x01, 0x14},
            new[] {0x01, 0x11, 0xc5, 0x14, 0x01, 0x14},
            new[] {0x01, 0x11, 0x05, 0x14, 0xc1, 0x14},
            new[] {0x01, 0x05, 0x14, 0xc1, 0x11, 0x14},
            new[] {0xc1, 0x05, 0x14, 0x01, 0x11, 0x14},
            new[] {0x01, 0x05, 0x05, 0x14, 0xc1, 0x14},
            new[] {0xc1, 0x05, 0x05, 0x14, 0x01, 0x14},
            new[] {0xc1, 0x05, 0x11, 0x14, 0x01, 0x14},
            new[] {0x01, 0x05, 0x11, 0x14, 0xc1, 0x14},
            new[] {0xc1, 0x11, 0x02, 0x25, 0x05, 0x14},
            new[] {0x01, 0x11, 0x02, 0x25, 0xc5, 0x14},
            new[] {0x01, 0x11, 0x11, 0xc5, 0x05, 0x14},
            new[] {0xc1, 0x14, 0x14, 0x01, 0x11, 0x14},
            new[] {0x01, 0x05, 0x14, 0xc1, 0x14, 0x14},
            new[] {0x01, 0x14, 0x14, 0xc1, 0x14, 0x14},
            new[] {0xc1, 0x14, 0x14, 0x14, 0x01, 0x14},
            new[] {0xc1, 0x14, 0x14, 0x01, 0x14, 0x04},
            new[] {0xc1, 0x14, 0x14, 0x14, 0x04, 0x04},
            new[] {0xc1, 0x14, 0x14, 0x04, 0x04, 0x04},
            new[] {0xc1, 0x05, 0x14, 0x01, 0x14, 0x04},
            new[] {0x01, 0x05, 0x14, 0xc1, 0x14, 0x04},
            new[] {0x04, 0xc1, 0x11, 0x14, 0x01, 0x14},
            new[] {0xc1, 0x14, 0x01, 0x14, 0x04, 0x04},
            new[] {0x04, 0xc1, 0x11, 0x14, 0x04, 0x04},
            new[] {0xc1, 0x14, 0x04, 0x04, 0x04, 0x04},
            new[] {0xc4, 0x04, 0x04, 0x04, 0x04, 0x04},
        };

        /// <summary>The operator adds its output to what is already on its bus.</summary>
        private const int OutBusAdd = 4;

        /// <summary>The operator receives the feedback loop.</summary>
        private const int FbIn = 64;

        /// <summary>The feedback loop is taken from this operator.</summary>
        private const int FbOut = 128;

        public static readonly IReadOnlyList<Dx7Algorithm> All = Build();

        /// <summary>
        /// Replays each algorithm's flags from operator 6 down to operator 1, so an operator can
        /// only take modulation from operators already placed on the bus it reads.
        /// </summary>
        private static Dx7Algorithm[] Build()
        {
            var algorithms = new Dx7Algorithm[Flags.Count];
            for (int a = 0; a < Flags.Count; a++)
            {
                var carriers = new List<int>();
                var modulations = new List<(int, int)>();

                // One list per bus: the operators whose outputs are currently summed on it.
                var carries = new List<int>[] { new(), new(), new() };

                // Both stay 0 when no operator carries a feedback flag, which is how the algorithm
                // reports having no loop.
                int joinsFeedback = 0, takesFeedback = 0;
                for (int n = 0; n < 6; n++)
                {
                    int op = Flags[a][n];
                    // Flags are written 6 first, so index 0 is operator 6 and index 5 is operator
                    // 1.
                    int i = 6 - n;                  // the operator number

                    // Bits 4 and 5: the bus read for modulation. Bus 0 is the audible output and
                    // never modulates, so 0 means no modulator.
                    int into = (op >> 4) & 3;

                    if (into != 0)
                    {
                        // Everything on bus `into` modulates this operator.
                        foreach (int from in carries[into])
                        {
                            modulations.Add((from, i));
                        }
                    }
                    // Without the add bit the bus is cleared before this operator goes on, so
                    // earlier operators stop counting as modulators for later ones. For example
                    // 0x14 adds to bus 0 while 0x01 replaces bus 1.
                    if ((op & 4) == 0)
                    {
                        // Not adding to the bus, so its sum starts again from nothing.
                        carries[op & 3].Clear();
                    }
                    // This operator's output goes onto its own bus.
                    carries[op & 3].Add(i);
                    // Only an operator whose output goes to bus 0 is heard.
                    if ((op & 3) == 0)
                    {
                        carriers.Add(i);
                    }
                    // 0x40 marks the operator receiving feedback and 0x80 the one it comes from;
                    // 0xc1 sets both, a loop of an operator onto itself.
                    if ((op & 0x40) != 0) takesFeedback = i;
                    if ((op & 0x80) != 0) joinsFeedback = i;
                }

                // Carriers were found 6 down to 1, so sorting gives the low-to-high order the
                // property promises.
                carriers.Sort();

                // The number is the index plus 1, matching the 1 to 32 numbering; the feedback
                // pair is (from, to).
                algorithms[a] = new Dx7Algorithm(a + 1, carriers, modulations, (joinsFeedback, takesFeedback));
            }
            return algorithms;
        }
    }
}
