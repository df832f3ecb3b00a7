/*
 * Sort orders IWebPageEditor.Pages accepts; Unknown is the zero default.
 */
namespace Veldetro.Core.WebPages.Editing
{
    public enum WebPageCatalogueOrder
    {
        Unknown,
        Ranked,
    }
}
