using System.Collections.Generic;
using System.Linq.Expressions;

namespace IZ.Core.Data
{
    /// <summary>
    /// A query whose last fetch reached <typeparamref name="TProp"/>; ThenFetch goes one step deeper from there.
    /// </summary>
    public interface IPreFetched<T, out TProp> : IZQueryable<T>
    {
        IReadOnlyList<LambdaExpression> FetchPath { get; }
    }
}
