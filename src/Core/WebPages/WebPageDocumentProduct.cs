using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// A product shown on a page, with the registered file identity of its
    /// image and the image's rendition urls.
    /// </summary>
    public class WebPageDocumentProduct : TransientObject
    {
        /// <summary>
        /// The product's id.
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// Registered-file id of this product's image, or empty for a
        /// third-party product whose art is not persisted in the web bundle.
        /// </summary>
        public string ImageFileId { get; set; }

        /// <summary>
        /// Pairs with ImageFileId to pin the exact version of the image.
        /// </summary>
        public string ImageFileVersionId { get; set; }

        public string ImageAlt { get; set; }

        /// <summary>
        /// A product counts as own only when its image is registered; an empty or null file id
        /// means third-party art.
        /// </summary>
        public bool IsOwn() => !string.IsNullOrEmpty(ImageFileId);

        /// <summary>
        /// Rendition urls in authored order.
        /// </summary>
        [ApiFormat()]
        public List<string> Sources { get; set; } = new List<string>();
    }
}
