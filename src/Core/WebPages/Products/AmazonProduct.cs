/*
 * Defines the stored catalog product, its per-marketplace locale rows, and the transient inputs
 * used to save them. A product owns its locale rows, which are marked to cascade on delete. It is
 * referenced by page-product rows, which are marked to restrict deletion. Flags are persisted
 * through the unsigned FlagVal, while the enum property is not mapped and not exposed. The input
 * classes mirror these fields so that one request can carry a product and its base locale.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Veldetro.Core.WebPages.Products
{
    [Table("AmazonProducts")]
    public class AmazonProduct : ModelId
    {
        [MaxLength(64)]
        public override string Id { get; set; }

        [MaxLength(120)]
        public string Name { get; set; }

        [MaxLength(500)]
        public string Description { get; set; }

        [MaxLength(64)]
        public string Brand { get; set; }

        [MaxLength(64)]
        public string Model { get; set; }

        [Column(TypeName = "varchar(16)")]
        public AmazonProductCategory Category { get; set; }

        [Column(TypeName = "varchar(8)")]
        public AmazonMarketplace BaseMarketplace { get; set; }

        [MaxLength(120)]
        public string SearchQuery { get; set; }

        [NotMapped, OutputIgnore, InputIgnore]
        public AmazonProductFlags Flags { get; set; }

        /// <summary>
        /// FlagVal is the stored form; setting it replaces Flags. For example, FlagVal 3 sets both
        /// bits that validation allows.
        /// </summary>
        public uint FlagVal { get => (uint)Flags; set => Flags = (AmazonProductFlags)value; }

        public System.DateTime CreatedAt { get; set; }

        public System.DateTime UpdatedAt { get; set; }

        /// <summary>
        /// Loads the locale rows whose ProductId equals this product's Id.
        /// </summary>
        [ApiFormat]
        public Task<AmazonProductLocale[]> GetLocales() => ResolveArray<AmazonProductLocale>(Id, nameof(Locales), nameof(AmazonProductLocale.ProductId));

        /// <summary>
        /// Keeps the text before the first '#' of each use's Id, so "page-a#1" and "page-a#2" both
        /// count once as "page-a". An Id without '#' is kept whole, and the result is sorted
        /// ordinally.
        /// </summary>
        [ApiFormat]
        public async Task<List<string>> GetUsedByPageIds() => (await ResolveArray<WebPageProduct>(Id, nameof(ProductUses), nameof(WebPageProduct.ProductId)))
            .Select(row => row.Id.Split('#')[0]).Distinct(System.StringComparer.Ordinal).OrderBy(id => id, System.StringComparer.Ordinal).ToList();

        [ApiParent(nameof(AmazonProductLocale.Product), null, ApiDeleteBehavior.Cascade)]
        public List<AmazonProductLocale> Locales { get; set; } = new();

        [OutputIgnore, InputIgnore]
        [ApiParent(nameof(WebPageProduct.Product), null, ApiDeleteBehavior.Restrict)]
        public List<WebPageProduct> ProductUses { get; set; } = new();
    }

    /// <summary>
    /// The key (ProductId, Marketplace) allows at most one row per product and marketplace. The
    /// unique index lets an ASIN appear only once per marketplace.
    /// </summary>
    [Table("AmazonProductLocales")]
    [ApiKey(nameof(ProductId), nameof(Marketplace))]
    [ApiIndex(nameof(Marketplace), nameof(Asin), IsUnique = true)]
    public class AmazonProductLocale : DataObject
    {
        [MaxLength(64)]
        public string ProductId { get; set; }

        public AmazonProduct Product { get; set; }

        [Column(TypeName = "varchar(8)")]
        public AmazonMarketplace Marketplace { get; set; }

        /// <summary>
        /// Ten fixed characters, the same length that ASIN validation requires.
        /// </summary>
        [Column(TypeName = "char(10)"), MaxLength(10)]
        public string Asin { get; set; }

        /// <summary>
        /// When set, it replaces the product's SearchQuery for this marketplace in
        /// AmazonLink.Resolve.
        /// </summary>
        [MaxLength(120)]
        public string SearchQuery { get; set; }
    }

    public class AmazonProductInput : TransientObject
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
        public AmazonProductCategory Category { get; set; }
        public AmazonMarketplace BaseMarketplace { get; set; }
        public string SearchQuery { get; set; }
        public uint FlagVal { get; set; }
        /// <summary>
        /// May be left empty when a locale row is given, because validation copies that row's ASIN
        /// here.
        /// </summary>
        public string Asin { get; set; }
        /// <summary>
        /// Validation accepts at most one row, and it must be for BaseMarketplace.
        /// </summary>
        public List<AmazonProductLocaleSaveInput> LocaleRows { get; set; } = new();
    }

    public class AmazonProductLocaleSaveInput : TransientObject
    {
        public AmazonMarketplace Marketplace { get; set; }
        public string Asin { get; set; }
        public string SearchQuery { get; set; }
    }
}
