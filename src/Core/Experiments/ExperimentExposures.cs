using System;
using System.Collections.Generic;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;

namespace Veldetro.Core.Experiments
{
    // Client-side exposure emission: emits exactly one experiment_exposure per
    // (client, experiment, variant) for the lifetime of the process.
    public static class ExperimentExposures
    {
        /// <summary>
        /// Holds "client|experiment|variant" tokens for the life of the process. Only Reset empties
        /// it, and every access is made under lock.
        /// </summary>
        private static readonly HashSet<string> Emitted = new HashSet<string>(StringComparer.Ordinal);

        // Emits experiment_exposure for each deterministic, non-route variant the client holds and
        // returns the pairs it emitted. A repeat call for an already-emitted
        // (client, experiment, variant) triple does nothing.
        public static List<KeyValuePair<string, string>> EmitOnce(IEnumerable<ExperimentDefinition>? experiments, string? clientId)
        {
            var emitted = new List<KeyValuePair<string, string>>();
            // A whitespace-only client id emits nothing, which is stricter than the allocator's
            // own null-or-empty check.
            if (experiments is null || string.IsNullOrWhiteSpace(clientId)) return emitted;
            foreach (var pair in ExperimentAllocator.AllVariants(experiments, clientId))
            {
                var token = clientId + "|" + pair.Key + "|" + pair.Value;
                lock (Emitted)
                {
                    // The check and the add happen as one step under the lock, so only one caller
                    // wins the token. The analytics event itself is sent outside the lock.
                    if (!Emitted.Add(token)) continue;
                }

                TuneAnalytics.Emit("experiment_exposure", new ExperimentParams
                {
                    Experiment = pair.Key,
                    Variant = pair.Value,
                });
                emitted.Add(pair);
            }
            return emitted;
        }

        // Emission for a route-scoped, deterministically allocated experiment whose variant the
        // client actually renders. Returns the rendered variant when it emits, or null when it emits
        // nothing: another allocation, a key that is not route-scoped, a rendered variant that does
        // not match the client's allocation, or a pair already emitted. Dedupes through the same
        // Emitted set as EmitOnce.
        public static string? EmitRendered(
            ExperimentDefinition? experiment,
            string? clientId,
            string? rendered)
        {
            if (experiment is null || string.IsNullOrWhiteSpace(clientId) || string.IsNullOrEmpty(rendered)) return null;
            if (experiment.Allocation != ExperimentAllocation.Deterministic) return null;
            if (!RouteExperiment.IsRouteScoped(experiment.Key)) return null;

            var variant = ExperimentAllocator.Variant(experiment, clientId);
            // An event fires only when the rendered variant matches the allocation exactly by
            // ordinal comparison. A mismatch records nothing.
            if (variant is null || !string.Equals(variant, rendered, StringComparison.Ordinal)) return null;

            // Uses the same token format as EmitOnce, so a triple is emitted at most once
            // whichever method sees it first.
            var token = clientId + "|" + experiment.Key + "|" + variant;
            lock (Emitted)
            {
                if (!Emitted.Add(token)) return null;
            }

            TuneAnalytics.Emit("experiment_exposure", new ExperimentParams
            {
                Experiment = experiment.Key,
                Variant = variant,
            });
            return variant;
        }

        // Clears the emitted-pair memory so EmitOnce / EmitRendered emit again on the next call.
        public static void Reset()
        {
            lock (Emitted)
            {
                Emitted.Clear();
            }
        }
    }
}
