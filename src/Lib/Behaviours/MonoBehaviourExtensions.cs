/*
 * Gives every GameObject a lazily created context and lets a MonoBehaviour spawn, list and free
 * pooled child prefabs. All state lives in static dictionaries shared by every caller. These map
 * objects to contexts and components, prefab types to pools, and behaviour types to their prefab
 * fields. The field cache for a behaviour type is filled on its first SpawnPooledObject call, so
 * FreeAllPools does nothing for a type that has never spawned. Shutdown empties every dictionary,
 * and each one is rebuilt on demand afterwards.
 */
namespace Lib.Behaviours
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using IZ.Core.Contexts;
    using IZ.Core.Exceptions;
    using IZ.Core.Utils;
    using Lib.Utils;
    using UnityEngine;

    public static class MonoBehaviourExtensions
    {
        private static IZContext? _behaviorContext;

        private static readonly Dictionary<GameObject, IZContext> _contextMap = new();
        private static readonly Dictionary<GameObject, Dictionary<Type, object>> _componentMap = new();
        private static readonly Dictionary<Type, IPool> _poolMap = new();
        private static readonly Dictionary<Type, List<FieldInfo>> _prefabFields = new();

        /// <summary>
        /// Sweeps entries whose GameObject has been destroyed; Unity's overloaded equality makes a
        /// destroyed object compare equal to null. The loop runs over a snapshot of the keys, so
        /// both dictionaries can be changed inside it. The sweep runs on every GetZContext call and
        /// whenever a TuneBehaviour is disabled.
        /// </summary>
        internal static void GarbageCollect(this GameObject b)
        {
            var t = _contextMap.Keys.Union(_componentMap.Keys).Distinct().ToList();
            for (var i = t.Count - 1; i >= 0; i--)
            {
                if(t[i] == null || t[i].gameObject == null)
                {
                    if(_contextMap.ContainsKey(t[i]))
                    {
                        _contextMap[t[i]].Log.Information("[UNITY] cleaning up context for dead object {obj}", t);
                        _contextMap.Remove(t[i]);
                    }

                    if(_componentMap.ContainsKey(t[i]))
                    {
                        _componentMap.Remove(t[i]);
                    }
                }
            }
        }

        public static void Shutdown()
        {
            _contextMap.Clear();
            _componentMap.Clear();
            _poolMap.Clear();
            _prefabFields.Clear();
        }

        public static IZContext GetZContext(this MonoBehaviour b) => GetZContext(b.gameObject);
        public static RectTransform GetRectTransform(this MonoBehaviour b) => GetRectTransform(b.gameObject);

        /// <summary>
        /// Sweeps first, then creates and caches a context through TuneUnity.Singleton.ScopeAction
        /// the first time an object is asked for. Later calls return the same instance until the
        /// object dies or Shutdown runs.
        /// </summary>
        public static IZContext GetZContext(this GameObject b)
        {
            GarbageCollect(b);
            if(!_contextMap.ContainsKey(b))
                _contextMap[b] = TuneUnity.Singleton.ScopeAction(b.GetType());

            return _contextMap[b];
        }

        /// <summary>
        /// Returns null with a warning when the transform is a plain Transform rather than a
        /// RectTransform, so callers must handle null.
        /// </summary>
        public static RectTransform GetRectTransform(this GameObject b)
        {
            var rectTransform = b.transform as RectTransform;
            if (rectTransform == null)
                b.GetZContext().Log.Warning("[RECT] {type} is {trans}", b.GetType(), b.transform.GetType());

            return rectTransform;
        }

        /// <summary>
        /// Pools are keyed by prefab type and shared by all parents. The result holds only busy
        /// objects parented directly under this behaviour's transform. If no pool of that type
        /// exists yet, the result is an empty list.
        /// </summary>
        public static List<T> GetActivePooledObjects<T>(this MonoBehaviour parent) where T : MonoBehaviour, IPoolablePrefab
        {
            var prefabType = typeof(T);
            if (!_poolMap.TryGetValue(prefabType, out var pool))
            {
                return new List<T>();
            }

            var activeObjects = pool.GetBusy<T>().Where(o => o.transform.parent == parent.transform).ToList();
            return activeObjects;
        }

        public static List<IPoolablePrefab> GetActivePooledObjects(this MonoBehaviour parent, Type t)
        {
            if (!_poolMap.TryGetValue(t, out var pool))
            {
                return new List<IPoolablePrefab>();
            }

            var activeObjects = pool.GetBusy<IPoolablePrefab>().Where(o => o.RectTransform.parent == parent.transform).ToList();
            return activeObjects;
        }

        /// <summary>
        /// Matches on the GameObject name, which SpawnPooledObject sets to the id; returns null
        /// when nothing matches.
        /// </summary>
        public static T GetActivePooledObject<T>(this MonoBehaviour parent, string id) where T : MonoBehaviour, IPoolablePrefab => parent.GetActivePooledObjects<T>().FirstOrDefault(o => o.name.Equals(id));

        /// <summary>
        /// With an id, an active child already named that id is returned without spawning. For
        /// example, calling it twice with "row1" yields the same object.
        /// </summary>
        public static TC SpawnPooledObject<TC>(this MonoBehaviour parent, string? id = null, Action<TC>? config = null) where TC : MonoBehaviour, IPoolablePrefab
        {
            if (id != null)
            {
                var result0 = parent.GetActivePooledObject<TC>(id);
                if (result0 != null)
                    return result0;
            }

            var prefabType = typeof(TC);
            var parentType = parent.GetType();
            if (!_prefabFields.ContainsKey(parentType))
            {
                // Only public fields are searched, because GetFields is called without binding
                // flags; the list is cached per behaviour type.
                _prefabFields[parentType] = parentType.GetFields().Where(f => f.GetCustomAttribute<PooledPrefabAttribute>() != null).ToList();
            }

            // The field's declared type must equal TC exactly; a field typed as a base class does
            // not match.
            var prefabField = _prefabFields[parentType].FirstOrDefault(f => f.FieldType == prefabType);
            if (prefabField == null)
                throw new InternalZException(parent.GetZContext(), "Prefab not found for " + prefabType.Name + " on " + parent.name + " (" + parentType.Name + ")");

            var prefab = (TC) prefabField.GetValue(parent);
            // The pool is created once per prefab type, from whichever parent spawns it first;
            // later parents claim from that same pool.
            if (!_poolMap.ContainsKey(prefabType))
            {
                _poolMap[prefabType] = new PrefabObjectPool<TC>(null, prefab);
            }

            var result = (TC) _poolMap[prefabType].ClaimObject();
            result.gameObject.SetActive(true);

            if (id != null)
                result.name = id;

            var t = result.transform;
            // Parenting with worldPositionStays false, then resetting scale to 1 and position to
            // 0, puts reused objects in a known layout. Config runs last, so it can override these
            // values.
            t.SetParent(parent.transform, false);

            t.localScale = new Vector3(1, 1, 1);
            t.localPosition = new Vector3(0, 0, 0);
            config?.Invoke(result);

            return result;
        }

        /// <summary>
        /// Frees only objects under this parent, one field at a time. Each object's own pooled
        /// children are freed first, so nested spawns go back to their pools as well.
        /// </summary>
        public static void FreeAllPools(this MonoBehaviour parent)
        {
            var parentType = parent.GetType();
            if(!_prefabFields.TryGetValue(parentType, out var fields))
                return;
            
            foreach (var field in fields)
            {
                var value = field.GetValue(parent);
                if (value == null) continue;

                var valueType = value.GetType();
                // The pool is looked up by the prefab's runtime type, not by the field's declared
                // type.
                if (!_poolMap.TryGetValue(valueType, out var pool))
                    continue;

                foreach (var obj in parent.GetActivePooledObjects(valueType))
                {
                    if(obj == null)
                        continue;

                    obj.MonoBehaviour.FreeAllPools();
                    pool.FreeObject(obj);
                }
            }
        }

        /// <summary>
        /// Frees only this parent's active objects of TC; objects of TC under other parents stay
        /// claimed.
        /// </summary>
        public static void FreePool<TC>(this MonoBehaviour obj) where TC : MonoBehaviour, IPoolablePrefab
        {
            var prefabType = typeof(TC);
            if (!_poolMap.TryGetValue(prefabType, out var pool))
                return;

            foreach(var c in obj.GetActivePooledObjects<TC>())
            {
                pool.FreeObject(c);
            }
        }

        /// <summary>
        /// Does nothing if no pool of the static type TC has ever been created.
        /// </summary>
        public static void FreePooledObject<TC>(this TC obj) where TC : MonoBehaviour, IPoolablePrefab
        {
            var prefabType = typeof(TC);
            if (!_poolMap.TryGetValue(prefabType, out var pool))
                return;

            pool.FreeObject(obj);
        }
    }
}
