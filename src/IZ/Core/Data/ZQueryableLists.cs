using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IZ.Core.Data
{
    public static class ZQueryableLists
    {
        /// <summary>
        /// Runs the query and returns its models as a list.
        /// </summary>
        public static Task<List<T>> ToListAsync<T>(this IQueryable<T> query) => query.LoadDataModelsAsync();
    }
}
