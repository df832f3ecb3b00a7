/*
 * Holds one experiment's data: its key, its allocation mode and its weighted variants.
 * ExperimentAllocator maps the variants to bucket ranges in list order, and ToString prints the
 * key and each variant.
 */
using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Experiments
{
    public class ExperimentDefinition : TransientObject
    {
        [Observable]
        public string? Key { get; set; }

        [Observable]
        public ExperimentAllocation Allocation { get; set; }

        [Observable]
        [ApiFormat]
        public List<ExperimentVariant> Variants { get; set; } = new List<ExperimentVariant>();

        public override string ToString() =>
            $"<{Key}: {string.Join(", ", Variants)} />";
    }
}
