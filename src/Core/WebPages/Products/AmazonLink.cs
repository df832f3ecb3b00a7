/*
 * Turns a product and its locale rows into an outbound Amazon URL and a kind label. The first
 * Resolve picks the locale row and tag for the marketplace and passes plain values to the second.
 * The second checks them and builds either a product-page URL or a search URL, adding the tag only
 * when asked.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.WebPages.Products
{
    /// <summary>
    /// Builds outbound Amazon links, optionally carrying an affiliate tag.
    /// </summary>
    public static class AmazonLink
    {
        public static (string Url, string Rel) Resolve(AmazonProduct product,
            IEnumerable<AmazonProductLocale> locales,
            AmazonMarketplace marketplace,
            IReadOnlyDictionary<AmazonMarketplace, string> tags,
            bool tagged)
        {
            // SingleOrDefault throws if two rows share a marketplace. With no row, the ASIN is
            // null and the product's SearchQuery is used.
            var locale = locales.SingleOrDefault(row => row.Marketplace == marketplace);
            // With no tag for the marketplace, tag stays null and no tag is added.
            tags.TryGetValue(marketplace, out var tag);
            return Resolve(marketplace, locale?.Asin, locale?.SearchQuery ?? product.SearchQuery, (product.Flags & Products.AmazonProductFlags.Retired) != 0, tag, tagged);
        }

        public static (string Url, string Rel) Resolve(AmazonMarketplace marketplace, string asin, string searchQuery, bool retired, string tag, bool tagged)
        {
            var host = AmazonMarketplaces.Host(marketplace)
                ?? throw new ArgumentOutOfRangeException(nameof(marketplace), marketplace, "Unknown Amazon store");
            // A retired product ignores its ASIN and is sent to a search.
            var hasAsin = !retired && !string.IsNullOrEmpty(asin);
            if (hasAsin && !System.Text.RegularExpressions.Regex.IsMatch(asin, @"\A[A-Z0-9]{10}\z"))
            {
                throw new ArgumentException("ASIN must contain ten uppercase letters or digits", nameof(asin));
            }
            if (!hasAsin && string.IsNullOrWhiteSpace(searchQuery))
            {
                throw new ArgumentException("An Amazon search needs a query", nameof(searchQuery));
            }

            var url = hasAsin
                ? $"https://{host}/dp/{asin}"
                : $"https://{host}/s?k={Uri.EscapeDataString(searchQuery)}";
            if (tagged && !string.IsNullOrWhiteSpace(tag))
            {
                // A product URL has no query string yet, so the tag starts one; a search URL
                // already has k=. With tag "x-20" the search above ends in &tag=x-20.
                url += hasAsin ? "?" : "&";
                url += "tag=" + Uri.EscapeDataString(tag);
            }

            // The second value only says which kind of URL was built.
            return (url, hasAsin ? "Product" : "Search");
        }
    }
}
