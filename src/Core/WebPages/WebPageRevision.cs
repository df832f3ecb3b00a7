using System;
using IZ.Core.Data;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// A published revision of a page's content.
    /// </summary>
    public class WebPageRevision : ModelId
    {
        public string PageId { get; set; }
        public WebPageContent Page { get; set; }
        public DateTime? PublishedAt { get; set; }

        /// <summary>
        /// The page's document archive as published, and the version of its schema.
        /// </summary>
        public uint SchemaVersion { get; set; }
        public string Payload { get; set; }

        /// <summary>
        /// True once a page is served from a published revision: the database owns it and the content files no longer write it.
        /// </summary>
        public static bool IsManaged(WebPageContent page) => !string.IsNullOrEmpty(page?.CurrentRevisionId);
    }
}
