using IZ.Core.Data;
using static IZ.Core.Api.PreFetches;

namespace Veldetro.Core.Files
{
    public static class DataFileExtensions
    {
        /// <summary>
        /// Fetches the version a fetched file currently serves.
        /// </summary>
        public static IPreFetched<T, DataFileVersion> ThenFetchCurrentVersion<T>(this IPreFetched<T, DataFile> query) =>
            query.ThenFetch(f => f.CurrentVersion);
    }
}
