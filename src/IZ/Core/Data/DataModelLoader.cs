/*
 * Builds store queries and runs them, keeping each built query on the ZQueryProvider of the query
 * it came from. Every builder passes its result through Keep. Keep reuses a result that is already
 * an IZQueryable; otherwise it wraps it with the source's provider, or with a new provider when
 * the source has none. The single-row and list loaders go through Load, which asks that provider
 * to run the expression and gives each loaded TransientObject the provider's context; count and
 * scalar loads list the query directly. Every loader finishes its work before returning, so the
 * tasks it hands back are already complete. UpsertModel joins both halves: it loads, creates a
 * model when nothing matched, runs the update, then adds and saves through the provider's store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace IZ.Core.Data
{
    /// <summary>
    /// Builds and runs store queries. The builders keep the query on its provider, so what is
    /// fetched and tracked carries over; the loaders run it. <see cref="DataModelQueries"/> offers
    /// the same calls on the query.
    /// </summary>
    public static class DataModelLoader
    {
        /// <summary>
        /// Each builder applies the standard Queryable operator and passes the result through Keep,
        /// so a chain such as Filter, then SortAsc, then Limit stays on one provider.
        /// </summary>
        public static IZQueryable<T> Filter<T>(IQueryable<T> query, Expression<Func<T, bool>> predicate) =>
            Keep(query, query.Where(predicate));

        public static IZQueryable<T> Limit<T>(IQueryable<T> query, int count) => Keep(query, query.Take(count));

        public static IZQueryable<T> SortAsc<T, TKey>(IQueryable<T> query, Expression<Func<T, TKey>> key) =>
            Keep(query, query.OrderBy(key));

        public static IZQueryable<T> SortDsc<T, TKey>(IQueryable<T> query, Expression<Func<T, TKey>> key) =>
            Keep(query, query.OrderByDescending(key));

        public static IZQueryable<TResult> Choose<T, TResult>(IQueryable<T> query, Expression<Func<T, TResult>> selector) =>
            Keep(query, query.Select(selector));

        /// <summary>
        /// The models whose property <paramref name="key"/> is one of <paramref name="values"/>.
        /// </summary>
        public static IZQueryable<T> FilterKeyIn<T, TKey>(IQueryable<T> query, string key, IEnumerable<TKey> values)
        {
            // Null values become an empty set, so the filter then matches nothing; duplicates
            // collapse, e.g. values a, b, a give the set {a, b}.
            var set = new HashSet<TKey>(values ?? Enumerable.Empty<TKey>());
            var model = Expression.Parameter(typeof(T), "m");
            // Throws ArgumentException when T has no property or field of that name.
            Expression property = Expression.PropertyOrField(model, key);
            // A member of another type, say int? against a TKey of int, is cast so that Contains
            // receives a TKey.
            if (property.Type != typeof(TKey)) property = Expression.Convert(property, typeof(TKey));
            // The set is captured as a constant, so the filter reads m => set.Contains(m.key).
            var contains = Expression.Call(Expression.Constant(set), typeof(HashSet<TKey>).GetMethod(nameof(HashSet<TKey>.Contains)), property);
            return Filter(query, Expression.Lambda<Func<T, bool>>(contains, model));
        }

        /// <summary>
        /// Returns the same query only when it is already an IZQueryable on this exact provider; a
        /// query on another provider is wrapped too.
        /// </summary>
        public static IZQueryable<T> AsZQueryable<T>(IQueryable<T> query, ZQueryProvider provider) =>
            query as IZQueryable<T> is { } z && z.QueryProvider == provider ? z : new ZQueryable<T>(provider, query);

        public static IZQueryable<T> QueryForId<T>(IZContext context, string id) => QueryForId<T, string>(context, id);

        public static IZQueryable<T> QueryForId<T, TId>(IZContext context, TId id, DataModelTracking tracking = DataModelTracking.Full)
        {
            var model = Expression.Parameter(typeof(T), "m");
            // Throws when ZDataModels finds no id property on T.
            var idProperty = ZDataModels.IdProperty(typeof(T)) ?? throw new ArgumentException($"{typeof(T).Name} has no Id");
            Expression value = Expression.Constant(id, typeof(TId));
            // An id whose type differs from the id property's type gets a Convert node, so the
            // comparison compiles.
            if (value.Type != idProperty.PropertyType) value = Expression.Convert(value, idProperty.PropertyType);
            var match = Expression.Lambda<Func<T, bool>>(Expression.Equal(Expression.Property(model, idProperty), value), model);
            // Starts from the context's query for T with the requested tracking, and filters it to
            // m => m.Id == id.
            return Filter(ZContexts.QueryFor<T>(context, null, tracking), match);
        }

        /// <summary>
        /// The model with the id, or null; <paramref name="track"/> false loads it untracked.
        /// </summary>
        public static Task<T> LoadModelId<T>(IZContext context, string id, bool track = true) =>
            id == null
                ? Task.FromResult(default(T))
                : LoadDataModelAsync(QueryForId<T, string>(context, id, track ? DataModelTracking.Full : DataModelTracking.None), context);

        /// <summary>
        /// The model with the id; a missing one is a <see cref="NotFoundZException"/>.
        /// </summary>
        public static async Task<T> LoadRequiredModelId<T>(IZContext context, string id, bool track = true) =>
            await LoadModelId<T>(context, id, track)
            ?? throw new NotFoundZException(context, $"{typeof(T).Name} {id} not found");

        /// <summary>
        /// Takes one row through Load, so that row gets the provider's context; the result is
        /// default when nothing matches.
        /// </summary>
        public static Task<T> LoadDataModelAsync<T>(IQueryable<T> query, IZContext context = null) =>
            Task.FromResult(Load(query, query.Take(1)).FirstOrDefault());

        /// <summary>
        /// The exception carries the query's own context, falling back to the one passed in.
        /// </summary>
        public static async Task<T> LoadDataModelAsync<T>(IQueryable<T> query, string notFoundMessage, IZContext context = null) =>
            await LoadDataModelAsync(query)
            ?? throw new NotFoundZException(ContextOf(query) ?? context, notFoundMessage);

        /// <summary>
        /// The message is the type name followed by "not found", e.g. "ModelId not found".
        /// </summary>
        public static Task<T> LoadRequiredDataModelAsync<T>(IQueryable<T> query, IZContext context = null) =>
            LoadDataModelAsync(query, $"{typeof(T).Name} not found");

        public static Task<List<T>> LoadDataModelsAsync<T>(IQueryable<T> query, IZContext context = null) =>
            Task.FromResult(Load(query, query));

        /// <summary>
        /// Counts on the query itself; no rows are loaded.
        /// </summary>
        public static Task<long> LoadCountAsync<T>(IQueryable<T> query, IZContext context = null) =>
            Task.FromResult(query.LongCount());

        /// <summary>
        /// Values such as projected ids are listed as they are, and no context is attached to them.
        /// </summary>
        public static Task<List<T>> LoadScalarsAsync<T>(IQueryable<T> query, IZContext context = null) =>
            Task.FromResult(query.ToList());

        /// <summary>
        /// Updates the first model the query finds, or creates one when it finds none, and saves it.
        /// </summary>
        public static async Task<T> Upsert<T>(IQueryable<T> query, Action<T> update) =>
            await UpsertModel(query, (model, state) =>
            {
                update(model);
                return Task.CompletedTask;
            });

        internal static async Task<T> UpsertModel<T>(IQueryable<T> query, Func<T, DataState, Task> update)
        {
            var context = ContextOf(query);
            var model = await LoadDataModelAsync(query);
            // Created only when the query matched nothing.
            var state = model == null ? DataState.Created : DataState.Updated;
            model ??= ZContexts.CreateModelId<T>(context);
            // The update runs before the add, so a created model already has its fields set when
            // it is added.
            await update(model, state);
            // Checked only after the update: a query with no store throws here, with the model
            // already changed and nothing saved.
            var store = StoreOf(query) ?? throw new InvalidOperationException("The query has no store to save to");
            // Only a created model is added; a loaded one is saved as it stands.
            if (state == DataState.Created) await store.AddAsync(model);
            await store.SaveAsync();
            return model;
        }

        private static List<T> Load<T>(IQueryable<T> source, IQueryable<T> query)
        {
            // The provider is read from source, not query, because a derived query such as
            // source.Take(1) need not itself be an IZQueryable.
            var provider = (source as IZQueryable)?.QueryProvider;
            if (provider == null) return query.ToList();
            var rows = provider.Load<T>(query.Expression);
            // Rows get the context only when the provider has one, and only if they are
            // TransientObjects.
            if (provider.Context != null)
                foreach (var row in rows)
                    if (row is TransientObject model)
                        model.Context = provider.Context;
            return rows;
        }

        /// <summary>
        /// A source with no provider gets a new provider made with null arguments and no tracking.
        /// </summary>
        private static IZQueryable<T> Keep<TSource, T>(IQueryable<TSource> source, IQueryable<T> query) =>
            query as IZQueryable<T> ?? new ZQueryable<T>((source as IZQueryable)?.QueryProvider
                ?? new ZQueryProvider(null, null, DataModelTracking.None), query);

        /// <summary>
        /// Both return null for a query that is not an IZQueryable.
        /// </summary>
        private static IZContext ContextOf<T>(IQueryable<T> query) => (query as IZQueryable)?.QueryProvider.Context;

        private static ZMemoryDataRepository StoreOf<T>(IQueryable<T> query) => (query as IZQueryable)?.QueryProvider.Store;
    }
}
