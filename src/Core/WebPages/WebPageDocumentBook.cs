using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Json;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// The authored metadata for the book that a page presents.
    /// </summary>
    public class WebPageDocumentBook : TransientObject
    {
        public string Subtitle { get; set; }
        public string Description { get; set; }
        public string BackCoverCopy { get; set; }
        public List<string> Keywords { get; set; } = new List<string>();
        public List<string> Categories { get; set; } = new List<string>();
        /// <summary>
        /// The disclosure describes the book as a whole.
        /// </summary>
        [ApiFormat()]
        public WebPageDocumentBookAiDisclosure AiDisclosure { get; set; } = new WebPageDocumentBookAiDisclosure();
        /// <summary>
        /// Editions, ordered by format and then by SKU once normalized.
        /// </summary>
        [ApiFormat()]
        public List<WebPageDocumentBookEdition> Editions { get; set; } = new List<WebPageDocumentBookEdition>();

        /// <summary>
        /// Normalize the book into its one canonical, diffable form.
        /// 
        /// Editions sort by print format then by SKU, and each edition's
        /// files sort by role then version id, so authored declaration order
        /// never leaks into the serialized bytes.
        /// </summary>
        public void Sort()
        {
            // Ordinal comparison keeps the SKU order identical on every host and culture, so the
            // serialized bytes do not shift with locale.
            Editions = Editions
                .OrderBy(e => e.Format)
                .ThenBy(e => e.SpecId, System.StringComparer.Ordinal)
                .ToList();
            foreach (var edition in Editions)
            {
                // Each edition's Files list is replaced, so a caller holding the old list sees it
                // unsorted after Sort.
                edition.Files = edition.Files
                    .OrderBy(f => f.Role)
                    .ThenBy(f => f.FileVersionId, System.StringComparer.Ordinal)
                    .ToList();
            }
        }

        public static string Serialize(WebPageDocumentBook book)
        {
            // A null book serializes to null rather than to an empty object.
            if (book == null) return null;
            // The writer's single enforcement point, so every producer of
            // serialized book output serializes the same order.
            book.Sort();
            return ZJson.SerializeObject(book, WebPageDocument.SerializerOptions);
        }
    }

    /// <summary>
    /// Editorial posture on the use of AI for the book's text, images and
    /// translations.
    /// </summary>
    public class WebPageDocumentBookAiDisclosure : TransientObject
    {
        public BookAiUse Text { get; set; }
        public BookAiUse Images { get; set; }
        public BookAiUse Translations { get; set; }
    }

    public class WebPageDocumentBookEdition : TransientObject
    {
        /// <summary>
        /// Stable SKU for this edition.
        /// </summary>
        public string SpecId { get; set; } = "";
        public BookFormat Format { get; set; }
        public int PageCount { get; set; }
        public string Isbn { get; set; }
        public decimal ProposedPriceUsd { get; set; }
        /// <summary>
        /// The files the purchase delivers for this SKU. More than one entry
        /// here still belongs to a single edition.
        /// </summary>
        [ApiFormat()]
        public List<WebPageDocumentBookFile> Files { get; set; } = new List<WebPageDocumentBookFile>();
        /// <summary>
        /// One digest per printed page, making a revision diffable down to the
        /// page. Empty until the pages have been digested.
        /// </summary>
        public List<string> PageHashes { get; set; } = new List<string>();
        /// <summary>
        /// Identity of the bytes a purchase delivers for this edition. Empty
        /// for nothing deliverable.
        /// </summary>
        public string ContentDigest { get; set; } = "";

        /// <summary>
        /// One-based page numbers whose digest differs from the same page in
        /// <paramref name="previous"/>: the pages an edition boundary changed,
        /// so the boundary renders as a diff rather than as a whole.
        /// 
        /// Pages added at the end are reported as changed. Null when the
        /// previous edition is missing or has never been digested, so an
        /// analysis that has not run reads as "unknown" rather than
        /// "nothing changed".
        /// </summary>
        public List<int> ChangedPagesSince(WebPageDocumentBookEdition previous)
        {
            // An empty previous digest list means the pages were never digested, which must not
            // read as every page changed.
            if (previous == null || previous.PageHashes.Count == 0 || PageHashes.Count == 0) return null;
            var changed = new List<int>();
            // Pages dropped at the end (previous longer than this edition) are not reported; only
            // this edition's pages are walked.
            for (int i = 0; i < PageHashes.Count; i++)
            {
                // Example: previous has 3 hashes and this has 5 with page 2 differing, giving [2,
                // 4, 5].
                if (i >= previous.PageHashes.Count ||
                    !string.Equals(PageHashes[i], previous.PageHashes[i], System.StringComparison.Ordinal))
                    changed.Add(i + 1);
            }
            // An empty list here means digested and unchanged, distinct from the null "unknown"
            // above.
            return changed;
        }
    }

    /// <summary>
    /// A file delivered with a storefront listing.
    /// </summary>
    public class WebPageDocumentBookFile : TransientObject
    {
        public string FileId { get; set; } = "";
        public string FileVersionId { get; set; } = "";
        public string Sha256 { get; set; } = "";
        public long Bytes { get; set; }
        public BookFileRole Role { get; set; }
    }
}
