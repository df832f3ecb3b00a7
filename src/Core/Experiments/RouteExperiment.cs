using System.Collections.Generic;

namespace Veldetro.Core.Experiments
{
    /// <summary>A route/offer experiment: which copy a visitor of a route sees. The route set is
    /// registered here in code; bucketing stays with ExperimentAllocator.</summary>
    public sealed class RouteExperiment
    {
        public const string SalesVariant = "sales";

        /// <summary>The experiment key.</summary>
        public string Key { get; }
        /// <summary>Which route this is for, e.g. "/install".</summary>
        public string Route { get; }
        /// <summary>The flow the route leads to, e.g. "download".</summary>
        public string Flow { get; }
        /// <summary>The content id, e.g. "download/install".</summary>
        public string ContentId { get; }
        /// <summary>The raw entry path, e.g. "/install".</summary>
        public string EntryPath { get; }
        /// <summary>The name of the control variant.</summary>
        public string Control { get; }

        public RouteExperiment(string key, string route, string flow, string contentId, string entryPath, string control)
        {
            Key = key; Route = route; Flow = flow; ContentId = contentId; EntryPath = entryPath; Control = control;
        }

        /// <summary>
        /// Backed by ByKey, so it lists only the registered experiments.
        /// </summary>
        public static IReadOnlyCollection<RouteExperiment> All { get { return ByKey.Values; } }

        public static RouteExperiment? For(string key)
        {
            RouteExperiment entry;
            // A null key returns null here instead of reaching the dictionary lookup.
            return key != null && ByKey.TryGetValue(key, out entry) ? entry : null;
        }

        /// <summary>true for exactly the registered keys (exact match).
        /// ExperimentAllocator uses this to keep route experiments out of AllVariants.</summary>
        public static bool IsRouteScoped(string? key) => For(key ?? "") != null;

        public override string ToString()
        {
            return "<" + Key + " " + Route + " " + Flow + ":" + ContentId + " />";
        }

        /// <summary>
        /// These fields are declared before ByKey. Static initializers run in declaration order, so
        /// both exist by the time ByKey is built.
        /// </summary>
        public static readonly RouteExperiment InstallSales = new RouteExperiment(
            "install-sales-v1", "/install", "download", "download/install", "/install", "control");

        public static readonly RouteExperiment JamSales = new RouteExperiment(
            "jam-sales-v1", "/jam", "download", "download/jam", "/jam", "control");

        // Exact-key lookup into the code's registered set — deliberately NOT a prefix/shape test.
        static readonly Dictionary<string, RouteExperiment> ByKey = new Dictionary<string, RouteExperiment>(System.StringComparer.Ordinal)
        {
            { InstallSales.Key, InstallSales },
            { JamSales.Key, JamSales },
        };
    }
}
