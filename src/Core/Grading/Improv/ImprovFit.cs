/*
 * Maps each improvisation tone fit to a scoring weight: full for chord tones, half for scale tones
 * and none for outside notes.
 */
using System.Collections.Generic;

namespace Veldetro.Core.Grading.Improv
{
    public static class ImprovFit
    {
        public static readonly IReadOnlyDictionary<ImprovToneFit, double> Weights =
            new Dictionary<ImprovToneFit, double>
            {
                [ImprovToneFit.ChordTone] = 1.0,
                [ImprovToneFit.ScaleTone] = 0.5,
                [ImprovToneFit.Outside] = 0.0
            };

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for a fit that has no entry in the
        /// table.
        /// </summary>
        public static double Weight(ImprovToneFit fit) => Weights[fit];
    }
}
