using System;
using System.Threading.Tasks;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Files;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// One row of a page's Related Topics: the other page it links to, under an optional heading.
    /// </summary>
    public class WebPageRelated : ModelId, IGetPublished
    {
        public string PageId { get; set; }
        public WebPageContent Page { get; set; }

        public string OtherId { get; set; }
        public WebPageContent Other { get; set; }

        public string Heading { get; set; }
        public string Title { get; set; }
        public string Preview { get; set; }
        public DateTime? PublishedAt { get; set; }

        public string PreviewImageFileId { get; set; }
        public DataFile PreviewImageFile { get; set; }

        public string CoverImagePath => PreviewImageFile?.HostedPath ?? PreviewImageFileId;

        public string About => Preview;

        [ApiFormat("Full")]
        public Task<WebPageContent> GetPage() => ResolveLocalId<WebPageContent>(nameof(Page)).Required();

        [ApiFormat("Full")]
        public Task<WebPageContent> GetOther() => ResolveLocalId<WebPageContent>(nameof(Other)).Required();

        public Task<DataFile> GetPreviewImageFile() => ResolveLocalId<DataFile>(nameof(PreviewImageFile)).Optional();

        /// <summary>
        /// Headings another seed writes (the lessons seed links a lesson and its music), so the page's own files never drop them.
        /// </summary>
        private static readonly string[] StructuralHeadings = { "Used in These Lessons...", "Music in This Lesson..." };

        public static bool IsOwnedByStructuralSeed(string heading) => Array.IndexOf(StructuralHeadings, heading) >= 0;
    }
}
