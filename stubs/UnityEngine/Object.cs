// Stand-in for UnityEngine.Object: the base of engine objects, with destroyed-is-null comparison, Destroy, Instantiate and the object finders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static readonly HashSet<Object> Live = new HashSet<Object>(ReferenceEqualityComparer.Instance);
        private static int _nextId;

        private readonly int _instanceId;
        private string _name;

        internal bool IsDestroyed { get; private set; }
        internal bool DestroyPending { get; set; }

        public Object()
        {
            _instanceId = System.Threading.Interlocked.Increment(ref _nextId);
            lock (Live)
            {
                Live.Add(this);
            }
        }

        public virtual string name
        {
            get => _name ?? "";
            set => _name = value;
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() => _instanceId;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsDestroyed;

        public override int GetHashCode() => _instanceId;

        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.IsDestroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.IsDestroyed;
            bool bNull = ReferenceEquals(b, null) || b.IsDestroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        internal virtual void OnDestroying()
        {
        }

        internal void MarkDestroyed()
        {
            IsDestroyed = true;
            lock (Live)
            {
                Live.Remove(this);
            }
        }

        public static void Destroy(Object obj)
        {
            if (!obj || obj.DestroyPending)
            {
                return;
            }
            obj.DestroyPending = true;
            PlayerLoopRunner.QueueDestroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!obj)
            {
                return;
            }
            obj.DestroyPending = true;
            DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.IsDestroyed)
            {
                return;
            }
            obj.OnDestroying();
            obj.MarkDestroyed();
        }

        /// <summary>
        /// The body is empty in this stub, so the call has no effect. In Unity it keeps the target
        /// object, or its root GameObject, alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T FindAnyObjectByType<T>() where T : Object => FindAnyObjectByType<T>(FindObjectsInactive.Exclude);

        public static T FindAnyObjectByType<T>(FindObjectsInactive findObjectsInactive) where T : Object =>
            Find<T>(findObjectsInactive == FindObjectsInactive.Include).FirstOrDefault();

        public static T[] FindObjectsByType<T>() where T : Object => Find<T>(false).ToArray();

        public static T[] FindObjectsByType<T>(FindObjectsInactive findObjectsInactive) where T : Object =>
            Find<T>(findObjectsInactive == FindObjectsInactive.Include).ToArray();

        internal static T[] AllLive<T>() where T : Object
        {
            lock (Live)
            {
                return Live.OfType<T>().Where(o => !o.IsDestroyed).OrderBy(o => o._instanceId).ToArray();
            }
        }

        private static IEnumerable<T> Find<T>(bool includeInactive) where T : Object
        {
            foreach (var obj in AllLive<T>())
            {
                if (obj is Component c)
                {
                    if (c.gameObject.InPrefab || (!includeInactive && !c.gameObject.activeInHierarchy))
                    {
                        continue;
                    }
                }
                else if (obj is GameObject go)
                {
                    if (go.InPrefab || (!includeInactive && !go.activeInHierarchy))
                    {
                        continue;
                    }
                }
                yield return obj;
            }
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object =>
            (T)Cloner.Clone(original, parent, worldPositionStays);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Instantiate(original, position, rotation, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var clone = (T)Cloner.Clone(original, parent, false);
            Transform t = clone is GameObject g ? g.transform : (clone as Component)?.transform;
            if (t != null)
            {
                t.position = position;
                t.rotation = rotation;
            }
            return clone;
        }
    }
}
