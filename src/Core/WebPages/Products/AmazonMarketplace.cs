/*
 * Amazon stores by two-letter country code; 22 countries follow Unknown.
 */
namespace Veldetro.Core.WebPages.Products
{
    /// <summary>An Amazon store, by its country.</summary>
    public enum AmazonMarketplace
    {
        /// <summary>
        /// Unknown is 0, so an unset field reads as no store.
        /// </summary>
        Unknown,
        US,
        CA,
        MX,
        BR,
        UK,
        DE,
        FR,
        IT,
        ES,
        NL,
        SE,
        PL,
        BE,
        IE,
        TR,
        AE,
        SA,
        EG,
        IN,
        JP,
        SG,
        AU,
    }
}
