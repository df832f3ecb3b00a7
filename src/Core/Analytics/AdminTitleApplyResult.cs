
/*
 * Holds the outcome of applying a due title to one page. ToString shows one of three shapes: a
 * skip with its reason, a file write of the due title, or the revision id with the title.
 */
namespace Veldetro.Core.Analytics {
    public class AdminTitleApplyResult : IZ.Core.Data.TransientObject {
        public AdminTitleApplyResult() : base(null) {}

        public string PageId { get; set; }
        public string DueTitle { get; set; }
        public int VariantIndex { get; set; }
        public string ExperimentKey { get; set; }
        public string RevisionId { get; set; }
        public string PublicationId { get; set; }
        /// <summary>
        /// True when the page is still file-owned: the CLI must write _meta.json.seoTitle
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("True when the page is still file-owned: the CLI must write _meta.json.seoTitle")]
        public bool NeedsFileWrite { get; set; }
        public bool Skipped { get; set; }
        public string SkipReason { get; set; }
        public bool Created { get; set; }

        /// <summary>
        /// Skipped is checked first, so a skipped result never prints as a file write or a
        /// revision, even when NeedsFileWrite is also set.
        /// </summary>
        public override string ToString() {
            if (Skipped) {
                return $"<{PageId} skip {SkipReason}>";
            }
            if (NeedsFileWrite) {
                return $"<{PageId} file \"{DueTitle}\">";
            }
            return $"<{PageId} revision {RevisionId} \"{DueTitle}\">";
        }
    }

}
