using System;

namespace Veldetro.Core.Experiments
{
    // Feature-flag access by experiment key: (experimentKey, clientId) -> variant name, supplied by
    // a configurable resolver. Without a resolver every lookup returns null.
    public static class ExperimentFlags
    {
        // How a client supplies the variant for an experiment, given its client id. Null (the
        // default) means "not configured" — every lookup returns null.
        public static Func<string, string, string?>? Resolver { get; set; }

        // The variant the given client holds for the experiment key, or null when there is no
        // resolver, no client id, or the resolver fails.
        public static string? Variant(string experimentKey, string? clientId)
        {
            // The resolver is read into a local once, so a concurrent change to Resolver cannot
            // swap it between the null check and the call.
            var resolver = Resolver;
            if (resolver is null || string.IsNullOrWhiteSpace(clientId)) return null;
            // Any exception thrown by the resolver is swallowed and treated as "no variant".
            try { return resolver(experimentKey, clientId!); }
            catch { return null; }
        }

        // Convenience for boolean-ish flags: true when the client holds a variant other than
        // offVariant (by default "control").
        public static bool IsOn(string experimentKey, string? clientId, string offVariant = "control")
        {
            var variant = Variant(experimentKey, clientId);
            // The off variant is compared case-insensitively, so "Control" also counts as off.
            return variant is not null && !string.Equals(variant, offVariant, StringComparison.OrdinalIgnoreCase);
        }
    }
}
