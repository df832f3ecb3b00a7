/*
 * Resolves navigation properties on demand. Each resolver first returns what the navigation
 * already holds. Only when it is empty, and the context's data is a ZMemoryDataRepository, does it
 * look the model or models up in that in-memory store. A result found is written back onto the
 * navigation when the property's type accepts it, so a later call returns it directly, and stored
 * models found are given this object's Context. All the work is synchronous; the returned tasks
 * are already completed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using IZ.Core.Contexts;

namespace IZ.Core.Data
{
    public partial class TransientObject
    {
        /// <summary>
        /// The model a navigation property points at: the loaded one, else the stored one its key
        /// columns name (<paramref name="keyColumn"/>, by default the navigation's name and <c>Id</c>).
        /// </summary>
        public ZResolution<T> ResolveLocalId<T>(string navigation, string keyColumn = null,
            Func<IZQueryable<T>, IQueryable<T>> loadAction = null) =>
            new(this, navigation, ResolveReference(navigation, keyColumn, loadAction));

        /// <summary>
        /// The model a navigation property points at: the loaded one, else the stored one with the
        /// given id (or uuid).
        /// </summary>
        public ZResolution<T> ResolveLocalId<T>(string id, string navigation) =>
            new(this, navigation, ResolveById<T>(id, navigation));

        /// <summary>
        /// The models of a list navigation: the loaded ones, else the stored ones whose
        /// <paramref name="foreignKey"/> is <paramref name="parentId"/>; <paramref name="loadAction"/>
        /// narrows or orders them. The list is kept on the navigation.
        /// </summary>
        public Task<T[]> ResolveArray<T>(object parentId, string navigation, string foreignKey,
            Func<IZQueryable<T>, IQueryable<T>> loadAction = null) =>
            ResolveArray(parentId, navigation, foreignKey, null, loadAction);

        /// <summary>
        /// The store is queried only when the navigation is empty, parentId is set and the store is
        /// in memory. Otherwise loadAction runs over the loaded list, or over an empty list when
        /// nothing is loaded, so another store or a null parentId yields an empty array unless the
        /// list was already loaded.
        /// </summary>
        public Task<T[]> ResolveArray<T>(object parentId, string navigation, string foreignKey, object resultSet,
            Func<IZQueryable<T>, IQueryable<T>> loadAction)
        {
            var property = GetType().GetProperty(navigation, BindingFlags.Public | BindingFlags.Instance);
            var loaded = property?.GetValue(this) as IList;
            IZQueryable<T> query;
            if (loaded is { Count: > 0 } || parentId == null || Context?.Data is not ZMemoryDataRepository)
                query = ZQueryable<T>.Root(new ZQueryProvider(Context, Context?.Data as ZMemoryDataRepository, DataModelTracking.None),
                    loaded?.Cast<T>().ToList() ?? new List<T>());
            else
            {
                var model = Expression.Parameter(typeof(T), "m");
                Expression key = Expression.PropertyOrField(model, foreignKey);
                Expression value = Expression.Constant(parentId);
                // Expression.Equal throws on operands of different types, so the boxed parentId is
                // converted to the key's type, e.g. an int parentId tested against an int? foreign
                // key.
                if (value.Type != key.Type) value = Expression.Convert(value, key.Type);
                query = Context.QueryFor<T>().Filter(Expression.Lambda<Func<T, bool>>(Expression.Equal(key, value), model));
            }
            // loadAction may filter or order the rows; its result, not the raw query, is what gets
            // kept on the navigation.
            var rows = (loadAction == null ? query : loadAction(query)).ToList();
            // When the property accepts a List<T>, the list is replaced outright. Otherwise rows
            // are added into the existing list only if it is empty and growable, so a filled list
            // or an array is left untouched.
            if (property != null && property.CanWrite && property.PropertyType.IsInstanceOfType(rows))
                property.SetValue(this, rows);
            else if (loaded != null && !ReferenceEquals(loaded, rows) && !loaded.IsFixedSize && loaded.Count == 0)
                foreach (var row in rows)
                    loaded.Add(row);
            return Task.FromResult(rows.ToArray());
        }

        /// <summary>
        /// With keyColumn, the lookup uses that column's value on this object through Find, which
        /// returns null for a null value. Without it, the navigation's own foreign-key columns are
        /// used through FindReferenced.
        /// </summary>
        private Task<T> ResolveReference<T>(string navigation, string keyColumn, Func<IZQueryable<T>, IQueryable<T>> loadAction)
        {
            var property = GetType().GetProperty(navigation, BindingFlags.Public | BindingFlags.Instance);
            if (property?.GetValue(this) is T loaded) return Task.FromResult(loaded);
            if (Context?.Data is not ZMemoryDataRepository store) return Task.FromResult(default(T));
            object found;
            if (keyColumn != null)
                found = store.Find(typeof(T), GetType().GetProperty(keyColumn)?.GetValue(this));
            else
                found = property == null ? null : store.FindReferenced(this, property);
            // The found model takes the caller's context, so its own navigations resolve in that
            // context.
            if (found is TransientObject stored) stored.Context = Context;
            // loadAction runs over a one-item query; if it filters the model out, found becomes
            // null and nothing is written back.
            if (found is T model && loadAction != null)
                found = loadAction(ZQueryable<T>.Root(new ZQueryProvider(Context, store, DataModelTracking.None), new[] { model })).FirstOrDefault();
            if (found != null && property != null && property.CanWrite && property.PropertyType.IsInstanceOfType(found))
                property.SetValue(this, found);
            return Task.FromResult(found is T result ? result : default);
        }

        /// <summary>
        /// This scans every stored row of T and its derived types. A row matches when its id equals
        /// the given string or its Uuid does, and the first match wins.
        /// </summary>
        private Task<T> ResolveById<T>(string id, string navigation)
        {
            var property = GetType().GetProperty(navigation, BindingFlags.Public | BindingFlags.Instance);
            if (property?.GetValue(this) is T loaded) return Task.FromResult(loaded);
            if (id == null || Context?.Data is not ZMemoryDataRepository store) return Task.FromResult(default(T));
            var found = store.Rows(typeof(T)).FirstOrDefault(r => Equals(ZDataModels.IdOf(r), id) || r is TransientObject t && t.Uuid == id);
            if (found is TransientObject stored) stored.Context = Context;
            if (found != null && property != null && property.CanWrite && property.PropertyType.IsInstanceOfType(found))
                property.SetValue(this, found);
            return Task.FromResult(found is T result ? result : default);
        }
    }
}
