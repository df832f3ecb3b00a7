/*
 * Checks that ExperimentAllocator maps an experiment key and a client id to a stable bucket and
 * chooses a variant by weight. It also covers the cases that get no variant, and checks that
 * AllVariants leaves out experiments that are not deterministic.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Experiments;
using Xunit;

namespace Program.Tests.CoreRest
{
    public class ExperimentAllocatorTests
    {
        /// <summary>
        /// Builds a definition from (name, weight) pairs, so each test can state its variants
        /// inline.
        /// </summary>
        private static ExperimentDefinition Definition(string key, ExperimentAllocation allocation, params (string Name, double Weight)[] variants) =>
            new ExperimentDefinition
            {
                Key = key,
                Allocation = allocation,
                Variants = variants.Select(v => new ExperimentVariant { Name = v.Name, Weight = v.Weight }).ToList(),
            };

        [Fact]
        public void BucketsAreStableAndSplitByWeight()
        {
            var experiment = Definition("cta-copy", ExperimentAllocation.Deterministic, ("a", 1), ("b", 3));
            // The same key and client always give the same bucket.
            Assert.Equal(ExperimentAllocator.Bucket("cta-copy", "client-1"), ExperimentAllocator.Bucket("cta-copy", "client-1"));
            // With weights 1:3 over 4000 clients, about 1000 should land on "a"; the range 850 to
            // 1150 allows for the spread of the hash.
            var counts = Enumerable.Range(0, 4000).Select(i => ExperimentAllocator.Variant(experiment, "client-" + i))
                .GroupBy(v => v).ToDictionary(g => g.Key, g => g.Count());
            Assert.Equal(2, counts.Count);
            Assert.InRange(counts["a"], 850, 1150);
            foreach (var id in new[] { "x", "y", "z" })
            {
                var bucket = ExperimentAllocator.Bucket("cta-copy", id);
                // Weight 1 of a total of 4 gives "a" the first quarter of the buckets, so its
                // upper bound of 2500 implies 10000 buckets in all.
                Assert.Equal(bucket < 2500 ? "a" : "b", ExperimentAllocator.Variant(experiment, id));
            }
        }

        [Fact]
        public void NoAssignmentWithoutClientOrPositiveWeight()
        {
            // An empty client id gets no variant.
            Assert.Null(ExperimentAllocator.Variant(Definition("k", ExperimentAllocation.Deterministic, ("a", 1)), ""));
            // When no weight is positive, nothing is chosen; a zero-weight variant is skipped, and
            // the positive one wins.
            Assert.Null(ExperimentAllocator.Variant(Definition("k", ExperimentAllocation.Deterministic, ("a", 0), ("b", -1)), "client"));
            Assert.Equal("b", ExperimentAllocator.Variant(Definition("k", ExperimentAllocation.Deterministic, ("a", 0), ("b", 2)), "client"));
        }

        [Fact]
        public void AllVariantsKeepsOnlyDeterministicExperiments()
        {
            var all = ExperimentAllocator.AllVariants(new List<ExperimentDefinition>
            {
                Definition("fixed", ExperimentAllocation.Deterministic, ("only", 1)),
                Definition("titles", ExperimentAllocation.Concurrent, ("a", 1)),
            }, "client");
            // The Concurrent experiment is dropped, and only the deterministic one remains.
            Assert.Equal(new Dictionary<string, string> { ["fixed"] = "only" }, all);
        }
    }
}
