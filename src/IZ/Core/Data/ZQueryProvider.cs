using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using IZ.Core.Contexts;

namespace IZ.Core.Data
{
    /// <summary>
    /// Runs store queries as LINQ over objects: the query's root is bound to the stored models of its
    /// type, with the first navigation property of each fetch filled from the store first, so
    /// filters and sorts may read it; the loaded models get the whole fetch.
    /// </summary>
    public class ZQueryProvider : IQueryProvider
    {
        private static readonly IQueryProvider Objects = Array.Empty<object>().AsQueryable().Provider;

        private static readonly MethodInfo BindRootMethod =
            typeof(ZQueryProvider).GetMethod(nameof(BindRoot), BindingFlags.NonPublic | BindingFlags.Instance);

        public ZQueryProvider(IZContext context, ZMemoryDataRepository store, DataModelTracking tracking,
            IReadOnlyList<IReadOnlyList<LambdaExpression>> fetches = null)
        {
            Context = context;
            Store = store;
            Tracking = tracking;
            Fetches = fetches ?? Array.Empty<IReadOnlyList<LambdaExpression>>();
        }

        public IZContext Context { get; }

        public ZMemoryDataRepository Store { get; }

        public DataModelTracking Tracking { get; }

        /// <summary>
        /// Each entry is one chain of navigation properties, from the query's model down.
        /// </summary>
        public IReadOnlyList<IReadOnlyList<LambdaExpression>> Fetches { get; }

        /// <summary>
        /// A provider that also fetches <paramref name="path"/>; the chain it extends, if any, is
        /// dropped, since the longer chain fills it on the way.
        /// </summary>
        public ZQueryProvider WithFetch(IReadOnlyList<LambdaExpression> extended, IReadOnlyList<LambdaExpression> path)
        {
            var fetches = Fetches.Where(f => !ReferenceEquals(f, extended)).ToList();
            fetches.Add(path);
            return new ZQueryProvider(Context, Store, Tracking, fetches);
        }

        public IQueryable CreateQuery(Expression expression)
        {
            var elementType = ElementTypeOf(expression.Type);
            return (IQueryable)Activator.CreateInstance(typeof(ZQueryable<>).MakeGenericType(elementType), this, expression);
        }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression) => new ZQueryable<TElement>(this, expression);

        public object Execute(Expression expression)
        {
            var bound = Bind(expression);
            return typeof(IQueryable).IsAssignableFrom(bound.Type) ? Objects.CreateQuery(bound) : Objects.Execute(bound);
        }

        public TResult Execute<TResult>(Expression expression) => (TResult)Execute(expression);

        /// <summary>
        /// Runs the query and keeps the loaded models' values when tracking is full.
        /// </summary>
        public List<T> Load<T>(Expression expression)
        {
            var rows = Execute<IEnumerable<T>>(expression).ToList();
            if (Store == null) return rows;
            foreach (var path in FetchesFrom(typeof(T)))
                Store.Fetch(rows.Cast<object>(), path);
            if (Tracking == DataModelTracking.Full)
                foreach (var row in rows)
                    Store.Track(row);
            return rows;
        }

        private IEnumerable<IReadOnlyList<LambdaExpression>> FetchesFrom(Type type) =>
            Fetches.Where(path => path.Count > 0 && path[0].Parameters[0].Type.IsAssignableFrom(type));

        private Expression Bind(Expression expression) => new RootBinder(this).Visit(expression);

        private Expression BindRoot<T>(IEnumerable given)
        {
            List<T> rows = given != null ? given.Cast<T>().ToList()
                : Store == null ? new List<T>() : Store.Rows(typeof(T)).Cast<T>().ToList();
            foreach (var path in FetchesFrom(typeof(T)))
                Store?.Fetch(rows.Cast<object>(), path.Take(1).ToList());
            return Expression.Constant(rows.AsQueryable(), typeof(IQueryable<T>));
        }

        private static Type ElementTypeOf(Type sequenceType)
        {
            if (sequenceType.IsGenericType && sequenceType.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                return sequenceType.GetGenericArguments()[0];
            var enumerable = sequenceType.GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable?.GetGenericArguments()[0] ?? sequenceType;
        }

        private class RootBinder : ExpressionVisitor
        {
            private readonly ZQueryProvider _provider;

            public RootBinder(ZQueryProvider provider)
            {
                _provider = provider;
            }

            protected override Expression VisitConstant(ConstantExpression node)
            {
                if (node.Value is IZQueryRoot { IsRoot: true } root)
                    return (Expression)BindRootMethod.MakeGenericMethod(root.ElementType).Invoke(_provider, new object[] { root.Rows });
                return node;
            }
        }
    }
}
