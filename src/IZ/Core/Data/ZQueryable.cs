using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using IZ.Core.Contexts;

namespace IZ.Core.Data
{
    /// <summary>
    /// A query over the context's store. LINQ operators applied to it stay on its provider, so its
    /// fetches and tracking apply to whatever is built on top.
    /// </summary>
    public class ZQueryable<T> : IZQueryable<T>, IZQueryRoot
    {
        private readonly Expression _expression;

        public ZQueryable(ZQueryProvider provider, IQueryable<T> query) : this(provider, query.Expression)
        {
        }

        public ZQueryable(ZQueryProvider provider, Expression expression)
        {
            QueryProvider = provider ?? throw new ArgumentNullException(nameof(provider));
            _expression = expression;
        }

        private IEnumerable<T> _rows;

        /// <summary>
        /// The query of every stored model of type <typeparamref name="T"/>, or of the given models.
        /// </summary>
        internal static ZQueryable<T> Root(ZQueryProvider provider, IEnumerable<T> rows = null) =>
            new ZQueryable<T>(provider, (Expression)null) { _rows = rows };

        public ZQueryProvider QueryProvider { get; }

        public IZContext Context => QueryProvider.Context;

        public Expression Expression => _expression ?? Expression.Constant(this, typeof(IQueryable<T>));

        public Type ElementType => typeof(T);

        public IQueryProvider Provider => QueryProvider;

        bool IZQueryRoot.IsRoot => _expression == null;

        IEnumerable IZQueryRoot.Rows => _rows;

        public IEnumerator<T> GetEnumerator() => QueryProvider.Load<T>(Expression).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
