namespace Veldetro.Core.Experiments
{
    // Pure deterministic variant allocation: no engine, database, HTTP, or clock dependency.
    public static class ExperimentAllocator
    {
        // Buckets per experiment.
        public const int Buckets = 10_000;

        // The basis-point bucket in [0, Buckets) for (experimentKey, clientId).
        public static int Bucket(string experimentKey, string clientId) =>
            (int)(Fnv1A(experimentKey + ":" + clientId) % Buckets);

        // The variant the client holds for the experiment, or null when there is no valid
        // assignment (null definition, missing/empty client id, no variants, or no positive
        // weight). Variants map to contiguous, non-overlapping ranges over [0, Buckets) in
        // declaration order, each sized by its share of the total positive weight.
        public static string? Variant(ExperimentDefinition? experiment, string? clientId)
        {
            // A null definition or a null or empty client id gets no assignment.
            if (experiment is null || string.IsNullOrEmpty(clientId)) return null;
            var variants = experiment.Variants;
            if (variants is not { Count: > 0 }) return null;

            // Only positive weights count toward the total. Zero or negative weights drop a
            // variant completely.
            double total = 0;
            for (int i = 0; i < variants.Count; i++)
                if (variants[i].Weight > 0) total += variants[i].Weight;
            if (total <= 0) return null;

            var bucket = Bucket(experiment.Key, clientId);
            double cumulative = 0;
            for (int i = 0; i < variants.Count; i++)
            {
                if (variants[i].Weight <= 0) continue;
                // Example: weights 1 and 3 give boundaries of 2500 and 10000, so bucket 2499 lands
                // on the first variant and 2500 on the second.
                cumulative += variants[i].Weight / total * Buckets;
                // The comparison is strict, so a bucket equal to a boundary belongs to the next
                // variant.
                if (bucket < cumulative) return variants[i].Name;
            }
            // Rounding can leave a sliver of buckets after the last cumulative boundary; sweep it to
            // the last positive-weight variant.
            for (int i = variants.Count - 1; i >= 0; i--)
                if (variants[i].Weight > 0) return variants[i].Name;
            return null;
        }

        // 32-bit FNV-1a over the UTF-16 code units of value, low byte first.
        public static uint Fnv1A(string value)
        {
            uint hash = 2166136261;
            foreach (var c in value)
            {
                // Each character is hashed as two bytes, low byte then high byte. Changing this
                // order moves every client's bucket.
                hash ^= (byte)(c & 0xFF);
                hash *= 16777619;
                hash ^= (byte)(c >> 8);
                hash *= 16777619;
            }
            return hash;
        }

        // All deterministic, non-route variants the client holds, by experiment key.
        public static System.Collections.Generic.Dictionary<string, string> AllVariants(
            System.Collections.Generic.IEnumerable<ExperimentDefinition>? experiments,
            string? clientId)
        {
            var variants = new System.Collections.Generic.Dictionary<string, string>();
            if (experiments is null) return variants;
            foreach (var experiment in experiments)
            {
                // Only Deterministic experiments are included. Route-scoped keys are skipped here
                // and emitted through EmitRendered instead.
                if (experiment.Allocation != ExperimentAllocation.Deterministic) continue;
                if (RouteExperiment.IsRouteScoped(experiment.Key)) continue;
                var variant = Variant(experiment, clientId);
                if (variant is not null)
                    variants[experiment.Key] = variant;
            }
            return variants;
        }
    }
}
