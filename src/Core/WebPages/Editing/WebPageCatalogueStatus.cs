/*
 * Status filter for Pages, echoed in WebPageCatalogue.Status; Unknown is zero.
 */
namespace Veldetro.Core.WebPages.Editing
{
    public enum WebPageCatalogueStatus
    {
        Unknown,
        Published,
    }
}
