using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// A published revision of a page's content.
    /// </summary>
    public class WebPageRevision : ModelId, ICreatedAt
    {
        public string PageId { get; set; }
        public WebPageContent Page { get; set; }
        public DateTime? PublishedAt { get; set; }

        /// <summary>
        /// The page's document archive as published, and the version of its schema.
        /// </summary>
        public uint SchemaVersion { get; set; }
        public string Payload { get; set; }

        /// <summary>The digest of <see cref="Payload"/>, as <see cref="WebPageDocument.ComputeDigest"/> gives it.</summary>
        public string Digest { get; set; }
        public WebPageRevisionSource SourceKind { get; set; }
        public string ActorId { get; set; }

        /// <summary>The operation that wrote the revision; a retried operation finds it again.</summary>
        public string OperationId { get; set; }
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// True once a page is served from a published revision: the database owns it and the content files no longer write it.
        /// </summary>
        public static bool IsManaged(WebPageContent page) => !string.IsNullOrEmpty(page?.CurrentRevisionId);

        /// <summary>
        /// The rows removing a page takes, children before their parents: each section's actions,
        /// the sections, then the loaded publications, drafts and revisions, the page last.
        /// </summary>
        public static IEnumerable<DataObject> DeleteGraph(WebPageContent page)
        {
            foreach (var section in page.Sections ?? Enumerable.Empty<WebPageSection>())
                foreach (var action in section.Actions ?? Enumerable.Empty<WebPageAction>())
                    yield return action;
            foreach (var section in page.Sections ?? Enumerable.Empty<WebPageSection>())
                yield return section;
            foreach (var publication in page.Publications ?? Enumerable.Empty<WebPagePublication>())
                yield return publication;
            foreach (var draft in page.Drafts ?? Enumerable.Empty<WebPageDraft>())
                yield return draft;
            foreach (var revision in page.Revisions ?? Enumerable.Empty<WebPageRevision>())
                yield return revision;
            yield return page;
        }
    }
}
