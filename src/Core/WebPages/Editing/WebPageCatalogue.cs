using System;
using System.Collections.Generic;
using IZ.Core.Data;

namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>
    /// One page of the editors' catalogue, with the totals it was cut from and the cursor to the next.
    /// </summary>
    public class WebPageCatalogue : TransientObject
    {
        public List<WebPageCatalogueEntry> Entries { get; set; } = new List<WebPageCatalogueEntry>();
        public int TotalPublished { get; set; }
        public int TotalMatching { get; set; }
        public int UnrankedCount { get; set; }
        public string NextCursor { get; set; }
        public DateTime? ScoreDate { get; set; }
        public bool ScoreComplete { get; set; }
        public string SearchKind { get; set; }
        public WebPageCatalogueStatus Status { get; set; }
        public int DraftCount { get; set; }
    }
}
