/*
 * Keeps models in memory with one Table per concrete type. Adds and removes stay pending in lists
 * until SaveAsync. SaveAsync first checks the added keys, then applies the removes, then attaches
 * the added models and everything new reachable from them. Tracked models hold a snapshot of their
 * plain values, which SaveAsync refreshes and Rollback restores. Fetch fills navigations from the
 * stored rows, and ExecuteAtomic serialises work per owner, saving after the action or rolling
 * back when it fails. All table and pending state is guarded by _gate.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core.Contexts.Roles.Data;

namespace IZ.Core.Data
{
    /// <summary>
    /// A data store held in memory: one table of models per model type, keyed as
    /// <see cref="ZDataModels.KeyOf"/> says. Added and removed models wait for a save; models loaded
    /// with full tracking keep their loaded values until the next save, so a rollback can put them
    /// back. A server stand-in and a client each register their own as their
    /// <see cref="IZDataRepository"/>.
    /// </summary>
    public class ZMemoryDataRepository : IZDataRepository
    {
        /// <summary>
        /// This holds the ExecuteAtomic keys held by the current async flow, so a nested call
        /// re-enters instead of waiting on a semaphore its own flow holds. The set is immutable, so
        /// a child flow's additions never change its parent's copy.
        /// </summary>
        private static readonly AsyncLocal<ImmutableHashSet<string>> HeldLocks = new();

        private readonly object _gate = new();
        /// <summary>
        /// Serialises Fetch calls, which set navigations outside _gate and take _gate only briefly
        /// through Rows and FindReferenced.
        /// </summary>
        private readonly object _fetchGate = new();
        private readonly Dictionary<Type, Table> _tables = new();
        private readonly List<object> _added = new();
        private readonly List<object> _removed = new();
        /// <summary>
        /// Keyed by reference, so models with overridden equality stay distinct. Each value is the
        /// snapshot of the model's value properties taken at tracking or at the last save.
        /// </summary>
        private readonly Dictionary<object, object[]> _tracked = new(ReferenceEqualityComparer.Instance);
        /// <summary>
        /// One semaphore per ExecuteAtomic key; entries are never removed.
        /// </summary>
        private readonly ConcurrentDictionary<string, SemaphoreSlim> _locks = new();

        /// <summary>
        /// Every stored model of <paramref name="type"/> or a type derived from it.
        /// </summary>
        public List<object> Rows(Type type)
        {
            lock (_gate)
            {
                // The list is copied under the lock so the caller can iterate it while other
                // threads change the tables.
                return _tables.Where(t => type.IsAssignableFrom(t.Key)).SelectMany(t => t.Value.Models).ToList();
            }
        }

        /// <summary>
        /// A string id is first tried as a table key in the tables of the type and its subtypes.
        /// Failing that, and for non-string ids, rows are scanned by Id. A result is returned only
        /// when exactly one row matches, so a part "P1" stored under two different scores gives
        /// null.
        /// </summary>
        public object Find(Type type, object id)
        {
            if (id == null) return null;
            lock (_gate)
            {
                if (id is string key)
                    foreach (var table in _tables.Where(t => type.IsAssignableFrom(t.Key)))
                        if (table.Value.TryGet(key, out var found))
                            return found;
            }
            var matches = Rows(type).Where(r => Equals(ZDataModels.IdOf(r), id)).Take(2).ToList();
            return matches.Count == 1 ? matches[0] : null;
        }

        /// <summary>
        /// The model a reference navigation points at, found by the owner's key columns for it.
        /// </summary>
        public object FindReferenced(object owner, PropertyInfo navigation)
        {
            // A null foreign key means the owner has no key columns for this navigation. Any null
            // column value means the reference is unset.
            if (ZDataModels.ForeignKey(owner.GetType(), navigation) is not var (columns, targetKey)) return null;
            var values = columns.Select(c => c.GetValue(owner)).ToArray();
            if (values.Any(v => v == null)) return null;
            if (columns.Length == 1) return Find(navigation.PropertyType, values[0]);
            // The joined values match the key that KeyOf gives a multi-column model, because
            // ForeignKey orders the columns like the target's key.
            var key = ZDataModels.JoinKey(values);
            lock (_gate)
            {
                foreach (var table in _tables.Where(t => navigation.PropertyType.IsAssignableFrom(t.Key)))
                    if (table.Value.TryGet(key, out var found))
                        return found;
            }
            return null;
        }

        /// <summary>
        /// Only the first call takes a snapshot; later calls keep the originally loaded values, so
        /// a rollback returns to them. Values that are not models are ignored.
        /// </summary>
        public void Track(object model)
        {
            if (model == null || !ZDataModels.IsModel(model.GetType())) return;
            lock (_gate)
            {
                if (!_tracked.ContainsKey(model))
                    _tracked[model] = ZDataModels.Snapshot(model);
            }
        }

        /// <summary>
        /// Fills one chain of navigation properties on <paramref name="owners"/> from the stored
        /// models, one step at a time; what is already filled is kept.
        /// </summary>
        public void Fetch(IEnumerable<object> owners, IReadOnlyList<LambdaExpression> path)
        {
            // Each step's results become the owners for the next step. For example, for the path
            // [s => s.Parts, p => p.Notes], the parts are filled first and then their notes.
            // Owners whose type does not declare the step's property are skipped.
            lock (_fetchGate)
            {
                var current = owners.Where(o => o != null).Distinct(ReferenceEqualityComparer.Instance).ToList();
                foreach (var step in path)
                {
                    var property = ZDataModels.MemberOf(step);
                    var holders = current.Where(o => property.DeclaringType.IsInstanceOfType(o)).ToList();
                    current = ZDataModels.ChildType(property.PropertyType) is { } childType
                        ? FetchChildren(holders, property, childType)
                        : FetchReferences(holders, property);
                }
            }
        }

        /// <summary>
        /// Only null, writable references are looked up. Values already set are kept and still
        /// passed on to the next step.
        /// </summary>
        private List<object> FetchReferences(List<object> owners, PropertyInfo property)
        {
            var next = new List<object>();
            foreach (var owner in owners)
            {
                var value = property.GetValue(owner);
                if (value == null && property.CanWrite)
                {
                    value = FindReferenced(owner, property);
                    if (value != null) property.SetValue(owner, value);
                }
                if (value != null) next.Add(value);
            }
            return next.Distinct(ReferenceEqualityComparer.Instance).ToList();
        }

        /// <summary>
        /// Fills each owner's empty list with the stored children that point back at it: by
        /// reference when a child's parent navigation is set, else by its key columns for the parent.
        /// </summary>
        private List<object> FetchChildren(List<object> owners, PropertyInfo property, Type childType)
        {
            // The lookups are built once, from the first owner whose list is empty, and that
            // owner's type chooses the parent property. The same lookups then serve the remaining
            // owners.
            var next = new List<object>();
            ILookup<object, object> byParent = null;
            ILookup<string, object> byKey = null;
            PropertyInfo parent = null;
            PropertyInfo[] targetKey = null;
            foreach (var owner in owners)
            {
                var list = property.GetValue(owner) as IList;
                if (list == null)
                {
                    if (!property.CanWrite) continue;
                    // An interface-typed property such as IList<T> cannot be instantiated, so it
                    // gets a List<T> of the child type.
                    var listType = property.PropertyType.IsInterface ? typeof(List<>).MakeGenericType(childType) : property.PropertyType;
                    list = (IList)Activator.CreateInstance(listType);
                    property.SetValue(owner, list);
                }
                // A list that already has items is not filled, but its items still become owners
                // for the next step.
                if (list.Count == 0)
                {
                    if (byParent == null)
                    {
                        parent = ZDataModels.ParentProperty(childType, owner.GetType());
                        var foreignKey = parent == null ? null : ZDataModels.ForeignKey(childType, parent);
                        targetKey = foreignKey?.TargetKey;
                        var rows = parent == null ? new List<object>() : Rows(childType).Where(r => parent.DeclaringType.IsInstanceOfType(r)).ToList();
                        byParent = rows.Where(r => parent.GetValue(r) != null)
                            .ToLookup(r => parent.GetValue(r), ReferenceEqualityComparer.Instance);
                        // Children whose parent navigation is unset are matched by their
                        // foreign-key columns instead. Only rows with every column set qualify,
                        // and they are keyed by the same joined form as the owner's key.
                        byKey = rows.Where(r => foreignKey != null && parent.GetValue(r) == null)
                            .Select(r => (Row: r, Key: foreignKey.Value.Columns.Select(c => c.GetValue(r)).ToArray()))
                            .Where(r => r.Key.All(v => v != null))
                            .ToLookup(r => ZDataModels.JoinKey(r.Key), r => r.Row);
                    }
                    var children = byParent[owner];
                    // Only owners that carry every target key property are matched by key. For
                    // example, a child with key columns "P1" and "S1" matches an owner whose key
                    // values are "P1" and "S1".
                    if (targetKey != null && targetKey.All(k => k.DeclaringType.IsInstanceOfType(owner)))
                        children = children.Concat(byKey[ZDataModels.JoinKey(targetKey.Select(k => k.GetValue(owner)))]);
                    foreach (var child in children)
                    {
                        // Children found by key get their parent navigation pointed at this owner.
                        if (parent.GetValue(child) == null) parent.SetValue(child, owner);
                        list.Add(child);
                    }
                }
                next.AddRange(list.Cast<object>().Where(c => c != null));
            }
            return next.Distinct(ReferenceEqualityComparer.Instance).ToList();
        }

        public bool HasChanges
        {
            get
            {
                lock (_gate)
                {
                    // Every tracked model is compared with its snapshot, so the cost grows with
                    // the number of tracked models.
                    return _added.Count > 0 || _removed.Count > 0 || _tracked.Any(t => ZDataModels.Differs(t.Key, t.Value));
                }
            }
        }

        public ZDataChangeType GetEntityState(object model)
        {
            lock (_gate)
            {
                // Removal is checked first, so a model both added and removed reports Deleted.
                if (_removed.Contains(model, ReferenceEqualityComparer.Instance)) return ZDataChangeType.Deleted;
                if (_added.Contains(model, ReferenceEqualityComparer.Instance)) return ZDataChangeType.Created;
                if (_tracked.TryGetValue(model, out var loaded) && ZDataModels.Differs(model, loaded)) return ZDataChangeType.Updated;
                return ZDataChangeType.None;
            }
        }

        public Task AddAsync<T>(params T[] models)
        {
            lock (_gate)
            {
                // Flatten lets one list argument add its items. Nothing reaches a table until
                // SaveAsync.
                _added.AddRange(Flatten(models));
            }
            return Task.CompletedTask;
        }

        public Task RemoveAsync<T>(params T[] models)
        {
            lock (_gate)
            {
                _removed.AddRange(Flatten(models));
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Writes the model at once unless a model with its id is stored already.
        /// </summary>
        public Task<bool> InsertIfAbsentAsync<T>(T model)
        {
            lock (_gate)
            {
                // Only the table of the model's exact type is checked. A model whose KeyOf is not
                // a string, such as a new numeric-id model, is always inserted.
                if (ZDataModels.KeyOf(model) is string id && TableOf(model.GetType()).TryGet(id, out _))
                    return Task.FromResult(false);
                // Writes at once, bypassing the pending lists, and stores the new models reachable
                // from the model as well.
                Attach(model, new HashSet<object>(ReferenceEqualityComparer.Instance), true);
                return Task.FromResult(true);
            }
        }

        /// <summary>
        /// Removes, then adds (with every new model reachable from them), then takes the tracked
        /// models' current values as their saved ones.
        /// </summary>
        public Task SaveAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            lock (_gate)
            {
                // The duplicate check runs first, so a clash throws before any table changes and
                // the pending lists stay for a Rollback.
                RefuseTakenKeys();
                // Removes run before adds, so an added model may take the key of a model removed
                // in the same save.
                foreach (var model in _removed)
                {
                    ZDataModels.OnSaving(model, DataState.Deleted);
                    TableOf(model.GetType()).Remove(model);
                    _tracked.Remove(model);
                }
                var visited = new HashSet<object>(ReferenceEqualityComparer.Instance);
                foreach (var model in _added)
                    Attach(model, visited, true);
                foreach (var tracked in _tracked.Keys.ToList())
                {
                    // A tracked model whose table no longer holds it, for example after a removal,
                    // stops being tracked.
                    if (!TableOf(tracked.GetType()).Holds(tracked))
                    {
                        _tracked.Remove(tracked);
                        continue;
                    }
                    // OnSaving(Updated) fires only on changed values. Attach still runs, so a
                    // changed key moves the model and new children are stored.
                    if (ZDataModels.Differs(tracked, _tracked[tracked]))
                        ZDataModels.OnSaving(tracked, DataState.Updated);
                    Attach(tracked, visited, true);
                    _tracked[tracked] = ZDataModels.Snapshot(tracked);
                }
                _added.Clear();
                _removed.Clear();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Fails the save, before anything is written, when an added model's key is held by another
        /// model that stays stored, or by another added model.
        /// </summary>
        private void RefuseTakenKeys()
        {
            // FixReferenceKeys runs first so composite keys built from reference columns are
            // current. For example, a second added model of the same type and key "A" throws,
            // while a stored "A" that is pending removal does not count as taken.
            var adding = new Dictionary<(Type, object), object>();
            foreach (var model in _added)
            {
                FixReferenceKeys(model);
                var key = ZDataModels.KeyOf(model);
                var taken = TableOf(model.GetType()).TryGet(key, out var stored) && !ReferenceEquals(stored, model)
                    && !_removed.Contains(stored, ReferenceEqualityComparer.Instance);
                if (adding.TryGetValue((model.GetType(), key), out var other) && !ReferenceEquals(other, model)) taken = true;
                if (taken) throw new DuplicateKeyZException(null, $"duplicate key: {model.GetType().Name} {key} is stored already");
                adding[(model.GetType(), key)] = model;
            }
        }

        /// <summary>
        /// Seeding uses the ordinary save path.
        /// </summary>
        public Task SaveSeedAsync() => SaveAsync();

        public Task SaveIfNeededAsync() => HasChanges ? SaveAsync() : Task.CompletedTask;

        /// <summary>
        /// Drops the unsaved adds and removes and puts the tracked models' saved values back.
        /// </summary>
        public void Rollback()
        {
            lock (_gate)
            {
                _added.Clear();
                _removed.Clear();
                // Only plain values come back; the snapshots hold no navigations, and models
                // already written by a save or by InsertIfAbsentAsync stay stored.
                foreach (var tracked in _tracked)
                    if (ZDataModels.Differs(tracked.Key, tracked.Value))
                        ZDataModels.Restore(tracked.Key, tracked.Value);
            }
        }

        /// <summary>
        /// Runs <paramref name="action"/> while no other caller runs one for the same owner, then saves
        /// what it changed; when it throws, its changes are rolled back. A caller already holding the
        /// owner's lock runs straight through.
        /// </summary>
        public async Task<TResult> ExecuteAtomic<TLock, TResult>(TLock owner, Func<TLock, Task<TResult>> action)
        {
            // The key is the owner's type name, its id and this repository's identity hash, e.g.
            // "...Score#S1@" followed by the hash. Owners with a null id share one key.
            var key = typeof(TLock).FullName + "#" + ZDataModels.IdOf(owner) + "@" + RuntimeHelpers.GetHashCode(this);
            var held = HeldLocks.Value ?? ImmutableHashSet<string>.Empty;
            // A nested call runs without saving or rolling back; the outermost call does both.
            if (held.Contains(key))
                return await action(owner);
            var gate = _locks.GetOrAdd(key, _ => new SemaphoreSlim(1, 1));
            await gate.WaitAsync();
            HeldLocks.Value = held.Add(key);
            try
            {
                var result = await action(owner);
                // This saves every pending change in the repository, not only those the action
                // made. A failing save is rolled back like a failing action.
                await SaveIfNeededAsync();
                return result;
            }
            catch
            {
                Rollback();
                throw;
            }
            finally
            {
                // The previous set is restored before the semaphore is released.
                HeldLocks.Value = held;
                gate.Release();
            }
        }

        /// <summary>
        /// Tables are created on demand. Every caller holds _gate.
        /// </summary>
        private Table TableOf(Type type)
        {
            if (!_tables.TryGetValue(type, out var table))
                _tables[type] = table = new Table();
            return table;
        }

        /// <summary>
        /// Stores a model and the new models reachable from it, setting each child's parent and key
        /// columns as it goes, and lets each new one update itself. A reachable model stored already
        /// is left as it is.
        /// </summary>
        private void Attach(object model, HashSet<object> visited, bool top)
        {
            // The visited set stops parent-child cycles from recursing forever.
            if (model == null || !visited.Add(model)) return;
            var type = model.GetType();
            FixReferenceKeys(model);
            var table = TableOf(type);
            var key = ZDataModels.KeyOf(model);
            // A reachable model whose key is already stored is left alone, children included. The
            // top model is always put again, so a changed key moves it.
            if (!top && table.TryGet(key, out _)) return;
            // Whether the model is new must be read before Put, so OnSaving(Created) fires only on
            // a model's first store.
            var isNew = !table.Holds(model);
            table.Put(key, model);
            if (isNew) ZDataModels.OnSaving(model, DataState.Created);
            foreach (var navigation in ZDataModels.NavigationProperties(type))
            {
                var value = navigation.GetValue(model);
                if (value == null) continue;
                if (ZDataModels.ChildType(navigation.PropertyType) is { } childType)
                {
                    var parent = ZDataModels.ParentProperty(childType, type);
                    var parentKey = parent == null ? null : ZDataModels.KeyProperty(childType, parent);
                    var id = ZDataModels.IdOf(model);
                    // The children are copied to a list before the loop, so the recursion walks a
                    // fixed set of children even if the list is changed meanwhile.
                    foreach (var child in ((IEnumerable)value).Cast<object>().Where(c => c != null).ToList())
                    {
                        if (parent != null && parent.DeclaringType.IsInstanceOfType(child))
                        {
                            if (parent.GetValue(child) == null) parent.SetValue(child, model);
                            // The key column is set only when the child's parent is this model, so
                            // a child pointing at another parent keeps its own key.
                            if (parentKey != null && parentKey.CanWrite && id != null && ReferenceEquals(parent.GetValue(child), model))
                                parentKey.SetValue(child, id);
                        }
                        Attach(child, visited, false);
                    }
                }
                else
                    Attach(value, visited, false);
            }
        }

        /// <summary>
        /// Sets each <c>NavId</c> column from the model its navigation holds.
        /// </summary>
        private static void FixReferenceKeys(object model)
        {
            // For example, a Part whose Score has Id "S1" gets ScoreId "S1". A null navigation
            // leaves its column as it is.
            var type = model.GetType();
            foreach (var navigation in ZDataModels.NavigationProperties(type))
            {
                if (ZDataModels.ChildType(navigation.PropertyType) != null) continue;
                var value = navigation.GetValue(model);
                var key = ZDataModels.KeyProperty(type, navigation);
                var id = ZDataModels.IdOf(value);
                if (key != null && key.CanWrite && id != null) key.SetValue(model, id);
            }
        }

        /// <summary>
        /// Flattening goes one level deep, leaves strings whole and drops nulls.
        /// </summary>
        private static IEnumerable<object> Flatten<T>(IEnumerable<T> models)
        {
            foreach (var model in models)
            {
                if (model is IEnumerable many and not string)
                {
                    foreach (var inner in many)
                        if (inner != null) yield return inner;
                }
                else if (model != null)
                    yield return model;
            }
        }

        /// <summary>
        /// The models of one type by key; a model whose key columns changed moves to its new key.
        /// </summary>
        private class Table
        {
            private readonly Dictionary<object, object> _byKey = new(KeyComparer.Instance);
            /// <summary>
            /// The reverse map from model to key lets Put drop a model's old key.
            /// </summary>
            private readonly Dictionary<object, object> _keys = new(ReferenceEqualityComparer.Instance);

            public IEnumerable<object> Models => _byKey.Values;

            public bool TryGet(object key, out object model) => _byKey.TryGetValue(key, out model);

            public bool Holds(object model) => _keys.ContainsKey(model);

            /// <summary>
            /// For example, if m is stored under "A" and Put("B", m) is called, the "A" entry is
            /// dropped first. Any other model stored under "B" then loses its reverse entry and is
            /// no longer held.
            /// </summary>
            public void Put(object key, object model)
            {
                if (_keys.TryGetValue(model, out var old)) _byKey.Remove(old);
                if (_byKey.TryGetValue(key, out var replaced)) _keys.Remove(replaced);
                _byKey[key] = model;
                _keys[model] = key;
            }

            /// <summary>
            /// A model missing from the reverse map is removed by its current key, taking whichever
            /// model is stored under that key.
            /// </summary>
            public void Remove(object model)
            {
                if (_keys.Remove(model, out var key))
                    _byKey.Remove(key);
                else if (_byKey.TryGetValue(ZDataModels.KeyOf(model), out var stored))
                {
                    _byKey.Remove(ZDataModels.KeyOf(model));
                    _keys.Remove(stored);
                }
            }
        }

        /// <summary>
        /// String keys compare by ordinal value; every other key, such as a new model used as its
        /// own key, compares by reference, so two unsaved numeric-id models never clash.
        /// </summary>
        private class KeyComparer : IEqualityComparer<object>
        {
            public static readonly KeyComparer Instance = new();

            public new bool Equals(object x, object y) =>
                x is string a ? y is string b && string.Equals(a, b, StringComparison.Ordinal) : ReferenceEquals(x, y);

            /// <summary>
            /// The hash follows Equals: the string hash for strings and the identity hash for
            /// everything else.
            /// </summary>
            public int GetHashCode(object obj) => obj is string s ? s.GetHashCode() : RuntimeHelpers.GetHashCode(obj);
        }
    }
}
