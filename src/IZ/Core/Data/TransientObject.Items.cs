using System;
using System.Linq.Expressions;
using IZ.Core.Contexts;

namespace IZ.Core.Data
{
    public partial class TransientObject
    {
        /// <summary>
        /// The stored models of type <typeparamref name="T"/> that <paramref name="filter"/> keeps,
        /// <typeparamref name="TKey"/> being the type of the key the filter tests.
        /// </summary>
        protected IZQueryable<T> ItemsAsQueryable<T, TKey>(Expression<Func<T, bool>> filter) =>
            Context.QueryFor<T>().Filter(filter);
    }
}
