// Stand-in for UnityEngine.GameObject: a named, activatable holder of components in the scene's transform tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();
        private bool _activeSelf = true;
        private Transform _transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var type in components)
            {
                AddComponent(type);
            }
        }

        internal GameObject(string name, bool prefabAsset)
        {
            this.name = name;
            IsPrefabAsset = prefabAsset;
            _transform = (Transform)Create(typeof(Transform));
            _components.Add(_transform);
        }

        internal bool IsPrefabAsset { get; set; }

        internal bool InPrefab => _transform.root.gameObject.IsPrefabAsset;

        internal void SetActiveSilently(bool value) => _activeSelf = value;

        public Transform transform => _transform;

        public GameObject gameObject => this;

        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public Scene scene => InPrefab ? default : SceneManager.GetActiveScene();

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (!_activeSelf || IsPrefabAsset || IsDestroyed)
                {
                    return false;
                }
                var parent = _transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public bool CompareTag(string value) => tag == value;

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            var tree = Hierarchy().ToList();
            var before = tree.Select(g => g.activeInHierarchy).ToList();
            _activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
            {
                var go = tree[i];
                bool now = go.activeInHierarchy;
                if (now && !before[i])
                {
                    go.Activated();
                }
                else if (!now && before[i])
                {
                    go.Deactivated();
                }
            }
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return this;
            foreach (var child in _transform.Children.ToArray())
            {
                foreach (var go in child.gameObject.Hierarchy())
                {
                    yield return go;
                }
            }
        }

        internal void Activated()
        {
            foreach (var c in _components.ToArray())
            {
                if (!activeInHierarchy)
                {
                    return;
                }
                if (!c.IsDestroyed)
                {
                    c.OnOwnerActivated();
                }
            }
        }

        internal void Deactivated()
        {
            foreach (var c in _components.ToArray())
            {
                if (!c.IsDestroyed)
                {
                    c.OnOwnerDeactivated();
                }
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var component = AddComponentInactive(componentType);
            if (activeInHierarchy)
            {
                component.OnOwnerActivated();
            }
            return component;
        }

        internal Component AddComponentInactive(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType.IsInstanceOfType(_transform))
                {
                    return _transform;
                }
                var replacement = (Transform)Create(componentType);
                replacement.TakeOver(_transform);
                _components[_components.IndexOf(_transform)] = replacement;
                _transform.MarkDestroyed();
                _transform = replacement;
                return replacement;
            }
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var needed in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (needed != null && GetComponent(needed) == null)
                    {
                        var added = AddComponentInactive(needed);
                        if (activeInHierarchy)
                        {
                            added.OnOwnerActivated();
                        }
                    }
                }
            }
            return AddComponentRaw(componentType);
        }

        internal Component AddComponentRaw(Type componentType)
        {
            var component = Create(componentType);
            _components.Add(component);
            return component;
        }

        private Component Create(Type componentType)
        {
            var previous = Component.Constructing;
            Component.Constructing = this;
            try
            {
                var component = (Component)Activator.CreateInstance(componentType, true);
                component.Attach(this);
                return component;
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw e.InnerException;
            }
            finally
            {
                Component.Constructing = previous;
            }
        }

        internal void Detach(Component component) => _components.Remove(component);

        internal IReadOnlyList<Component> Components => _components;

        public T GetComponent<T>()
        {
            foreach (var c in _components)
            {
                if (c is T t && !c.IsDestroyed)
                {
                    return t;
                }
            }
            return default;
        }

        public Component GetComponent(Type type) => _components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.IsDestroyed);

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>() => _components.Where(c => !c.IsDestroyed).OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            Hierarchy().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();

        public T GetComponentInParent<T>()
        {
            for (var t = _transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        internal override void OnDestroying()
        {
            foreach (var child in _transform.Children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            bool wasActive = activeInHierarchy;
            foreach (var c in _components.ToArray())
            {
                if (wasActive)
                {
                    c.OnOwnerDeactivated();
                }
            }
            _transform.Unparent();
            foreach (var c in _components.ToArray())
            {
                DestroyNow(c);
            }
        }
    }
}
