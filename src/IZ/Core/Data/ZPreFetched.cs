/*
 * Wraps a store query together with the chain of navigation lambdas it fetches, holding that chain
 * beside the query expression for later reading.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace IZ.Core.Data
{
    public class ZPreFetched<T, TProp> : ZQueryable<T>, IPreFetched<T, TProp>
    {
        public ZPreFetched(ZQueryProvider provider, Expression expression, IReadOnlyList<LambdaExpression> fetchPath)
            : base(provider, expression)
        {
            FetchPath = fetchPath;
        }

        public IReadOnlyList<LambdaExpression> FetchPath { get; }
    }
}
