using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using IZ.Core.Data;

namespace IZ.Core.Api
{
    /// <summary>
    /// Navigation properties a query fills from the store as it runs. Fetch starts a chain at the
    /// query's model; ThenFetch goes one step deeper from where the chain stands.
    /// </summary>
    public static class PreFetches
    {
        public static IPreFetched<T, TProp> Fetch<T, TProp>(this IQueryable<T> query, Expression<Func<T, TProp>> navigation)
        {
            var source = query as IZQueryable ?? throw new ArgumentException("Only store queries can fetch", nameof(query));
            var path = new LambdaExpression[] { navigation };
            return new ZPreFetched<T, TProp>(source.QueryProvider.WithFetch(null, path), query.Expression, path);
        }

        public static IPreFetched<T, TProp> ThenFetch<T, TPrev, TProp>(this IPreFetched<T, IEnumerable<TPrev>> query,
            Expression<Func<TPrev, TProp>> navigation) => Then<T, TProp>(query, query.FetchPath, navigation);

        public static IPreFetched<T, TProp> ThenFetch<T, TPrev, TProp>(this IPreFetched<T, TPrev> query,
            Expression<Func<TPrev, TProp>> navigation) => Then<T, TProp>(query, query.FetchPath, navigation);

        private static IPreFetched<T, TProp> Then<T, TProp>(IZQueryable<T> query, IReadOnlyList<LambdaExpression> from,
            LambdaExpression navigation)
        {
            var path = from.Append(navigation).ToArray();
            return new ZPreFetched<T, TProp>(query.QueryProvider.WithFetch(from, path), query.Expression, path);
        }
    }
}
