/*
 * Query helpers that eager-load either the preview image file or the cover image file and then
 * that file's current version. Both come back with each queried item.
 */
using IZ.Core.Data;
using static Veldetro.Core.Files.DataFileExtensions;
using static IZ.Core.Api.PreFetches;

namespace Veldetro.Core.Files
{
    public static class ImageFileExtensions
    {
        public static IZQueryable<T> FetchPreviewImageFile<T>(this IZQueryable<T> q)
            where T : ApiObject, IMightHavePreviewImageFile =>
            q.Fetch(i => i.PreviewImageFile)
                .ThenFetchCurrentVersion();

        public static IZQueryable<T> FetchCoverImageFile<T>(this IZQueryable<T> q)
            where T : ApiObject, IMightHaveCoverImageFile =>
            q.Fetch(i => i.CoverImageFile)
                .ThenFetchCurrentVersion();
    }
}
