/*
 * Product kinds; only Book is declared past the Unknown default.
 */
namespace Veldetro.Core.WebPages.Products
{
    public enum AmazonProductCategory
    {
        Unknown,
        Book,
    }
}
