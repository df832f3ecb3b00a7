/*
 * Holds one section of a web page document: scalar fields for text, styling, flags and media
 * identifiers, plus nested diagram, video, product, action and extension objects. The nested
 * single objects start null, while the two lists start empty so callers can add items without a
 * null check.
 */
using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.WebPages
{
    public class WebPageDocumentSection : TransientObject
    {
        public string SectionId { get; set; }
        public string Slug { get; set; }
        public int Order { get; set; }
        public string Heading { get; set; }
        public string Body { get; set; }
        public string Classes { get; set; }
        public uint FlagVal { get; set; }
        public string PreviewImageFileId { get; set; }
        public string PreviewImageFileVersionId { get; set; }
        public string PreviewImageAlt { get; set; }
        public string DiagramId { get; set; }
        public string VideoId { get; set; }
        public string VideoAssetId { get; set; }
        public string PosterAssetId { get; set; }
        public string CaptionsAssetId { get; set; }

        [ApiFormat]
        public WebPageDocumentDiagram Diagram { get; set; }

        [ApiFormat]
        public WebPageDocumentVideo Video { get; set; }

        [ApiFormat]
        public WebPageDocumentProduct Product { get; set; }

        /// <summary>
        /// Each instance gets its own list, so new sections do not share entries; the setter can
        /// still replace it, even with null.
        /// </summary>
        [ApiFormat]
        public List<WebPageDocumentAction> Actions { get; set; } = new List<WebPageDocumentAction>();

        [ApiFormat]
        public List<WebPageDocumentExtension> Extensions { get; set; } = new List<WebPageDocumentExtension>();

        public WebPageDocumentSection() : base(null)
        {
        }
    }
}
