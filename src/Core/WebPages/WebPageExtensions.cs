using System;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils;

namespace Veldetro.Core.WebPages
{
    public static class WebPageExtensions
    {
        /// <summary>
        /// Restores <paramref name="page"/>'s action metadata from its current
        /// revision's archived document. Returns false (page left untouched)
        /// when the current revision is missing, unreadable or carries none,
        /// so callers can fall through to deriving metadata from the page
        /// itself.
        /// </summary>
        public static async ZTask<bool> RestoreActionMetadata(
            IZContext context, WebPageContent page)
        {
            // With no current revision there is no archive to read; the page is left untouched.
            if (string.IsNullOrEmpty(page.CurrentRevisionId)) return false;

            var revision = await DataModelLoader.LoadDataModelAsync(
                DataModelLoader.QueryForId<WebPageRevision>(context, page.CurrentRevisionId));
            // A revision belonging to another page, with another schema version, empty, or over 1
            // MiB (1048576 bytes) is refused before parsing.
            if (revision == null || revision.PageId != page.Id ||
                revision.SchemaVersion != 1u ||
                string.IsNullOrEmpty(revision.Payload) ||
                WebPageDocument.ByteCount(revision.Payload) > 1048576)
                return false;

            try
            {
                var document =
                    WebPageDocument.Deserialize(context, revision.Payload);
                // Only an explicit true from ApplyActionMetadata counts; a null document reports
                // false.
                return document?.ApplyActionMetadata(page) == true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Whether <paramref name="publishedAt"/> names a moment before
        /// <paramref name="now"/>. Null is never published.
        /// </summary>
        public static bool IsPublishedAt(DateTime? publishedAt, DateTime now)
        {
            if (publishedAt == null) return false;
            // The comparison is strict: a publish time equal to now is not yet published.
            return publishedAt.Value < now;
        }

        /// <summary>
        /// "Is this page being served?" -- a <c>PublishedAt</c> before the
        /// moment the query executes, and never null.
        /// </summary>
        public static IZQueryable<T> FilterIsPublished<T>(this IZQueryable<T> q)
            where T : IGetPublished
        {
            // Null means unscheduled, not eternity.
            return DataModelLoader.Filter(q,
                p => p.PublishedAt != null && p.PublishedAt < DateTime.UtcNow);
        }
    }
}
