/*
 * Narrows a query over slug-bearing rows to those whose Slug exactly equals the given value.
 */
using IZ.Core.Data;

namespace Veldetro.Core.Api
{
public static class UrlSlugExtensions
{
    public static IZQueryable<T> FilterBySlug<T>(this IZQueryable<T> q, string slug)
        where T : DataObject, IUrlSlug
    {
        return q.Filter(url => url.Slug == slug);
    }
}
}
