using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;

namespace IZ.Core.Data
{
    /// <summary>
    /// Loads a model's related rows once a context: what was loaded under a name and key is kept
    /// for the rest of the context, and rows already in memory are used as they are.
    /// </summary>
    public class ZResolver
    {
        private const string DataBagKey = nameof(ZResolver);

        private readonly IZContext _context;
        private readonly Dictionary<string, object> _loaded = new Dictionary<string, object>();

        public ZResolver(IZContext context)
        {
            _context = context;
        }

        public static ZResolver Of(IZContext context)
        {
            var bag = context.DataBag;
            if (bag == null)
                return new ZResolver(context);
            lock (bag)
            {
                if (!bag.TryGetValue(DataBagKey, out var resolver))
                    bag[DataBagKey] = resolver = new ZResolver(context);
                return (ZResolver)resolver;
            }
        }

        public IZQueryable<T> QueryFor<T>() => _context.QueryFor<T>();

        /// <summary>
        /// The rows under <paramref name="key"/>: the ones given when there are any, else the ones
        /// loaded before under this name and key, else the loader's rows for the key.
        /// </summary>
        public async Task<T[]> LoadArray<TKey, T>(string name, Func<IEnumerable<TKey>, Task<ILookup<TKey, T>>> loader, TKey key, IEnumerable<T> existing)
        {
            if (existing != null && existing.Any())
                return existing.ToArray();

            var cacheKey = name + "\n" + key;
            lock (_loaded)
            {
                if (_loaded.TryGetValue(cacheKey, out var hit))
                    return (T[])hit;
            }

            var lookup = await loader(new[] { key });
            var rows = lookup[key].ToArray();
            lock (_loaded)
                _loaded[cacheKey] = rows;
            return rows;
        }
    }
}
