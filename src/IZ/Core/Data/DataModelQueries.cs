/*
 * Extension forms of the DataModelLoader calls, so a chain reads
 * query.Filter(...).SortDsc(...).LoadDataModelsAsync(). Most of them forward unchanged.
 * LoadLookupAsync groups the loaded rows in memory, and LoadLongSumAsync sums on the query itself.
 * Where and Select take an IZQueryable receiver, which C# prefers over Queryable's IQueryable
 * versions, so query syntax over a store query returns a store query too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using IZ.Core.Contexts;

namespace IZ.Core.Data
{
    /// <summary>
    /// The <see cref="DataModelLoader"/> calls, made on the query itself.
    /// </summary>
    public static class DataModelQueries
    {
        /// <summary>
        /// Works on any IQueryable; a plain one is wrapped by DataModelLoader with a new provider.
        /// </summary>
        public static IZQueryable<T> Filter<T>(this IQueryable<T> query, Expression<Func<T, bool>> predicate) =>
            DataModelLoader.Filter(query, predicate);

        /// <summary>
        /// Query syntax (<c>from ... where ... select</c>) over a store query stays on its provider.
        /// </summary>
        public static IZQueryable<T> Where<T>(this IZQueryable<T> query, Expression<Func<T, bool>> predicate) =>
            DataModelLoader.Filter(query, predicate);

        /// <summary>
        /// Like Where, so a select clause over a store query yields an IZQueryable rather than a
        /// plain IQueryable.
        /// </summary>
        public static IZQueryable<TResult> Select<T, TResult>(this IZQueryable<T> query, Expression<Func<T, TResult>> selector) =>
            DataModelLoader.Choose(query, selector);

        /// <summary>
        /// Limit, SortAsc, SortDsc and Choose forward unchanged, and each result stays on the
        /// source's provider.
        /// </summary>
        public static IZQueryable<T> Limit<T>(this IQueryable<T> query, int count) => DataModelLoader.Limit(query, count);

        public static IZQueryable<T> SortAsc<T, TKey>(this IQueryable<T> query, Expression<Func<T, TKey>> key) =>
            DataModelLoader.SortAsc(query, key);

        public static IZQueryable<T> SortDsc<T, TKey>(this IQueryable<T> query, Expression<Func<T, TKey>> key) =>
            DataModelLoader.SortDsc(query, key);

        public static IZQueryable<TResult> Choose<T, TResult>(this IQueryable<T> query, Expression<Func<T, TResult>> selector) =>
            DataModelLoader.Choose(query, selector);

        /// <summary>
        /// Null values match nothing; a key that is not on T throws as the filter is built.
        /// </summary>
        public static IZQueryable<T> FilterKeyIn<T, TKey>(this IQueryable<T> query, string key, IEnumerable<TKey> values) =>
            DataModelLoader.FilterKeyIn(query, key, values);

        public static IZQueryable<T> AsZQueryable<T>(this IQueryable<T> query, ZQueryProvider provider) =>
            DataModelLoader.AsZQueryable(query, provider);

        public static Task<T> LoadDataModelAsync<T>(this IQueryable<T> query, IZContext context = null) =>
            DataModelLoader.LoadDataModelAsync(query, context);

        /// <summary>
        /// A string second argument selects this overload; when no row matches, it throws
        /// NotFoundZException carrying the message.
        /// </summary>
        public static Task<T> LoadDataModelAsync<T>(this IQueryable<T> query, string notFoundMessage) =>
            DataModelLoader.LoadDataModelAsync(query, notFoundMessage);

        /// <summary>
        /// Throws NotFoundZException, named after T, when nothing matches.
        /// </summary>
        public static Task<T> LoadRequiredDataModelAsync<T>(this IQueryable<T> query, IZContext context = null) =>
            DataModelLoader.LoadRequiredDataModelAsync(query, context);

        public static Task<List<T>> LoadDataModelsAsync<T>(this IQueryable<T> query, IZContext context = null) =>
            DataModelLoader.LoadDataModelsAsync(query, context);

        /// <summary>
        /// The query's rows grouped under <paramref name="key"/>, in the query's order.
        /// </summary>
        public static async Task<ILookup<TKey, T>> LoadLookupAsync<T, TKey>(this IQueryable<T> query, Func<T, TKey> key, IZContext context = null) =>
            (await query.LoadDataModelsAsync(context)).ToLookup(key);

        /// <summary>
        /// Counts without loading rows.
        /// </summary>
        public static Task<long> LoadCountAsync<T>(this IQueryable<T> query, IZContext context = null) =>
            DataModelLoader.LoadCountAsync(query, context);

        /// <summary>
        /// Sums through Queryable.Sum on the query itself; rows are not loaded, and the sum is
        /// ready once the call returns.
        /// </summary>
        public static Task<long> LoadLongSumAsync<T>(this IQueryable<T> query, Expression<Func<T, long>> value, IZContext context = null) =>
            Task.FromResult(query.Sum(value));

        public static Task<List<T>> LoadScalarsAsync<T>(this IQueryable<T> query, IZContext context = null) =>
            DataModelLoader.LoadScalarsAsync(query, context);

        /// <summary>
        /// Updates the first match, or creates and adds a model, then saves; throws
        /// InvalidOperationException when the query has no store.
        /// </summary>
        public static Task<T> Upsert<T>(this IQueryable<T> query, Action<T> update) => DataModelLoader.Upsert(query, update);
    }
}
