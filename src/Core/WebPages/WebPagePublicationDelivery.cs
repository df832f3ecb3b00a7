/*
 * Publication delivery kinds; only Unknown, the zero value, is declared.
 */
namespace Veldetro.Core.WebPages
{
    public enum WebPagePublicationDelivery
    {
        Unknown,
    }
}
