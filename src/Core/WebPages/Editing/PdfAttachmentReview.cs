using System.Collections.Generic;
using IZ.Core.Data;

namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>
    /// A PDF a draft attaches to a page action, as a reviewer sees it: the file version against
    /// the released one, its state and pages, and the other pages that share it.
    /// </summary>
    public class PdfAttachmentReview : TransientObject
    {
        public bool SharedReadTruncated { get; set; }
        public string ActionId { get; set; }
        public List<string> AffectedPages { get; set; }
        public string Title { get; set; }
        public string ReleasedFileVersionId { get; set; }
        public string State { get; set; }
        public string FileVersionId { get; set; }
        public string Preview { get; set; }
        public string DesignId { get; set; }
        public int? PageCount { get; set; }
    }
}
