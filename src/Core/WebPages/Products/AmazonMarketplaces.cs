/*
 * Holds the fixed map from marketplaces to store domains and turns two-letter country codes into
 * marketplaces. Host is the lookup that AmazonLink and input validation use to test whether a
 * marketplace is supported. ForCountry uses Host too, so it returns either a marketplace with a
 * domain or Unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.WebPages.Products
{
    /// <summary>
    /// Maps every supported Amazon store to its public domain.
    /// </summary>
    public static class AmazonMarketplaces
    {
        /// <summary>
        /// Any enum value missing here, Unknown included, has no host, so Host returns null for it.
        /// </summary>
        private static readonly Dictionary<AmazonMarketplace, string> Hosts = new() {
            [AmazonMarketplace.US] = "amazon.com",
            [AmazonMarketplace.CA] = "amazon.ca",
            [AmazonMarketplace.MX] = "amazon.com.mx",
            [AmazonMarketplace.BR] = "amazon.com.br",
            [AmazonMarketplace.UK] = "amazon.co.uk",
            [AmazonMarketplace.DE] = "amazon.de",
            [AmazonMarketplace.FR] = "amazon.fr",
            [AmazonMarketplace.IT] = "amazon.it",
            [AmazonMarketplace.ES] = "amazon.es",
            [AmazonMarketplace.NL] = "amazon.nl",
            [AmazonMarketplace.SE] = "amazon.se",
            [AmazonMarketplace.PL] = "amazon.pl",
            [AmazonMarketplace.BE] = "amazon.com.be",
            [AmazonMarketplace.IE] = "amazon.ie",
            [AmazonMarketplace.TR] = "amazon.com.tr",
            [AmazonMarketplace.AE] = "amazon.ae",
            [AmazonMarketplace.SA] = "amazon.sa",
            [AmazonMarketplace.EG] = "amazon.eg",
            [AmazonMarketplace.IN] = "amazon.in",
            [AmazonMarketplace.JP] = "amazon.co.jp",
            [AmazonMarketplace.SG] = "amazon.sg",
            [AmazonMarketplace.AU] = "amazon.com.au",
        };

        public static string? Host(AmazonMarketplace marketplace)
            => Hosts.TryGetValue(marketplace, out var host) ? host : null;

        public static AmazonMarketplace ForCountry(string? country)
        {
            // Null becomes an empty string and then fails the length check; " gb " becomes "GB".
            var normalized = (country ?? "").Trim().ToUpperInvariant();
            // Needs exactly two ASCII letters, so "USA" and "D1" fail. This check also stops
            // numeric strings such as "12" from reaching Enum.TryParse, which would accept them.
            if (normalized.Length != 2 || normalized.Any(c => c < 'A' || c > 'Z'))
            {
                return AmazonMarketplace.Unknown;
            }

            // Country code GB maps to the UK store.
            if (normalized == "GB")
            {
                return AmazonMarketplace.UK;
            }
            // "UK" would parse as the UK enum value. It is turned away so that only "GB" reaches
            // that store.
            if (normalized == "UK")
            {
                return AmazonMarketplace.Unknown;
            }

            // TryParse also accepts enum names that have no domain, such as Unknown. The Host
            // check sends those to Unknown.
            return System.Enum.TryParse<AmazonMarketplace>(normalized, out var marketplace)
                && Host(marketplace) != null
                ? marketplace
                : AmazonMarketplace.Unknown;
        }
    }
}
