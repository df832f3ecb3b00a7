// Stand-in for UnityEngine.Component: a part attached to a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [ThreadStatic]
        internal static GameObject Constructing;

        private GameObject _gameObject;

        public Component()
        {
            _gameObject = Constructing;
        }

        public GameObject gameObject => _gameObject;

        public Transform transform => _gameObject?.transform;

        public override string name
        {
            get => _gameObject != null ? _gameObject.name : base.name;
            set
            {
                if (_gameObject != null)
                {
                    _gameObject.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public string tag
        {
            get => _gameObject.tag;
            set => _gameObject.tag = value;
        }

        internal void Attach(GameObject owner) => _gameObject = owner;

        public T GetComponent<T>() => _gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => _gameObject.GetComponent(type);

        public bool TryGetComponent<T>(out T component) => _gameObject.TryGetComponent(out component);

        public T[] GetComponents<T>() => _gameObject.GetComponents<T>();

        public T GetComponentInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>() => _gameObject.GetComponentInParent<T>();

        public bool CompareTag(string value) => _gameObject.CompareTag(value);

        internal virtual void OnOwnerActivated()
        {
        }

        internal virtual void OnOwnerDeactivated()
        {
        }

        internal override void OnDestroying()
        {
            if (_gameObject != null && !_gameObject.IsDestroyed && !(this is Transform))
            {
                _gameObject.Detach(this);
            }
        }
    }
}
