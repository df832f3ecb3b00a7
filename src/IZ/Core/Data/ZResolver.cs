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

        /// <summary>
        /// The one row under <paramref name="key"/>: the one given when its key matches, else the one
        /// loaded before under this name and key, else the loader's; a key the loader has no row for fails.
        /// </summary>
        public async Task<T> LoadRequired<TKey, T>(string name, Func<IEnumerable<TKey>, Task<Dictionary<TKey, T>>> loader, TKey key, T existing, Func<T, TKey> keyOf)
        {
            var rows = await LoadAll(name, loader, new[] { key }, existing == null ? null : new[] { existing }, keyOf);
            if (rows.Length == 0)
                throw new KeyNotFoundException($"{name}: nothing was loaded for {key}");
            return rows[0];
        }

        /// <summary>
        /// One row a key, in the keys' order: the given rows for the keys they match, the ones loaded
        /// before under this name for others, and one loader call for the rest. Keys without a row are skipped.
        /// </summary>
        public async Task<T[]> LoadAll<TKey, T>(string name, Func<IEnumerable<TKey>, Task<Dictionary<TKey, T>>> loader, IEnumerable<TKey> keys, IEnumerable<T> existing, Func<T, TKey> keyOf)
        {
            return await LoadMany(name, async missing => (await loader(missing)).ToDictionary(p => p.Key, p => new List<T> { p.Value }),
                keys, existing, keyOf);
        }

        /// <summary>
        /// The rows of every key, in the keys' order: the given rows for the keys they match, the ones
        /// loaded before under this name for others, and one loader call for the rest.
        /// </summary>
        public async Task<T[]> LoadMany<TKey, T>(string name, Func<IEnumerable<TKey>, Task<Dictionary<TKey, List<T>>>> loader, IEnumerable<TKey> keys, IEnumerable<T> existing, Func<T, TKey> keyOf)
        {
            var wanted = keys.Distinct().ToList();
            var given = (existing ?? Enumerable.Empty<T>()).Where(r => r != null).ToLookup(keyOf);
            var found = new Dictionary<TKey, T[]>();
            var missing = new List<TKey>();
            foreach (var key in wanted)
            {
                if (given.Contains(key))
                {
                    found[key] = given[key].ToArray();
                    continue;
                }
                lock (_loaded)
                {
                    if (_loaded.TryGetValue(name + "\n" + key, out var hit))
                    {
                        found[key] = (T[])hit;
                        continue;
                    }
                }
                missing.Add(key);
            }

            if (missing.Count > 0)
            {
                var loaded = await loader(missing);
                lock (_loaded)
                {
                    foreach (var pair in loaded)
                        _loaded[name + "\n" + pair.Key] = pair.Value.ToArray();
                    foreach (var key in missing)
                    {
                        found[key] = loaded.TryGetValue(key, out var rows) ? rows.ToArray() : Array.Empty<T>();
                        _loaded[name + "\n" + key] = found[key];
                    }
                }
            }

            return wanted.SelectMany(k => found[k]).ToArray();
        }
    }
}
