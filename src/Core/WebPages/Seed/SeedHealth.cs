using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.WebPages.Seed
{
    /// <summary>
    /// What the startup seeds found wrong, seed by seed: each finding names the seed, the entity it
    /// is about (or none) and what is wrong, so a failed pass can be triaged from its report.
    /// </summary>
    public static class SeedHealth
    {
        public class Finding
        {
            public string Seed { get; set; }
            public string Entity { get; set; }
            public string Message { get; set; }
            public Exception Exception { get; set; }
            public DateTime At { get; set; }

            public override string ToString() =>
                "[" + Seed + "] " + (Entity ?? "-") + ": " + (Message ?? Exception?.Message);
        }

        private static readonly object Lock = new object();
        private static readonly List<Finding> All = new List<Finding>();

        /// <summary>When the last seed pass reached its writes; null until one has.</summary>
        public static DateTime? SeedsWroteAt { get; private set; }

        /// <summary>Forgets a seed's findings as it starts a new pass.</summary>
        public static void Reset(string seed)
        {
            lock (Lock) All.RemoveAll(f => f.Seed == seed);
        }

        public static void Report(string seed, string entity, string message) =>
            Add(new Finding { Seed = seed, Entity = entity, Message = message });

        public static void Report(string seed, string entity, Exception exception) =>
            Add(new Finding { Seed = seed, Entity = entity, Message = exception?.Message, Exception = exception });

        public static void ReportSeedsWrote()
        {
            lock (Lock) SeedsWroteAt = DateTime.UtcNow;
        }

        /// <summary>The findings, of one seed or of every seed, in the order they were reported.</summary>
        public static List<Finding> Findings(string seed = null)
        {
            lock (Lock) return All.Where(f => seed == null || f.Seed == seed).ToList();
        }

        private static void Add(Finding finding)
        {
            finding.At = DateTime.UtcNow;
            lock (Lock) All.Add(finding);
        }
    }
}
