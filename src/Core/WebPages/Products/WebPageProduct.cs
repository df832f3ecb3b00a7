/*
 * Links a web page to a catalog product, with an optional image and alt text, and defines the card
 * model shown for such a link. AmazonProduct.GetUsedByPageIds reads the part of this row's Id
 * before '#' as a page Id.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.WebPages.Products
{
    [Table("WebPageProducts")]
    [ApiIndex(nameof(ProductId))]
    public class WebPageProduct : ModelId
    {
        [MaxLength(255)]
        public override string Id { get; set; }

        [MaxLength(64)]
        public string ProductId { get; set; }

        public AmazonProduct Product { get; set; }

        [ApiFormat]
        public Task<AmazonProduct> GetProduct()
        {
            // Loads the product named by the Product navigation.
            return ResolveLocalId<AmazonProduct>("Product", null, null).Required();
        }

        [MaxLength(235)]
        public string ImageFileId { get; set; }

        [MaxLength(255)]
        public string ImageFileVersionId { get; set; }

        [MaxLength(160)]
        public string ImageAlt { get; set; }

        /// <summary>
        /// Not stored and not exposed through the API, so it lives only in memory.
        /// </summary>
        [NotMapped]
        [OutputIgnore, InputIgnore]
        public List<string> Sources { get; set; } = new List<string>();
    }

    /// <summary>
    /// Url and Rel have the same shape as the pair that AmazonLink.Resolve returns.
    /// </summary>
    public class WebPageProductCard
    {
        public const string OwnSellerLabel = "From Calrotec";
        public string LinkText { get; set; } = "See it on Amazon";

        public string ProductId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string Rel { get; set; }
        public string SellerLabel { get; set; }
        public string ImageUrl { get; set; }
        public string ImageAlt { get; set; }
        /// <summary>
        /// Null when no rating is known; ReviewCount below follows the same rule.
        /// </summary>
        public double? StarRating { get; set; }
        public int? ReviewCount { get; set; }
    }
}
