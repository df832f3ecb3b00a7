// Stand-in for UnityEngine.Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool _enabled = true;

        internal bool Awoken { get; set; }

        internal bool EnableCalled { get; set; }

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (gameObject != null && gameObject.activeInHierarchy && Awoken && !IsDestroyed)
                {
                    if (value)
                    {
                        CallEnable();
                    }
                    else
                    {
                        CallDisable();
                    }
                }
            }
        }

        public bool isActiveAndEnabled => this && _enabled && gameObject != null && gameObject.activeInHierarchy;

        internal override void OnOwnerActivated()
        {
            if (!Awoken)
            {
                Awoken = true;
                CallAwake();
                if (IsDestroyed || !gameObject.activeInHierarchy)
                {
                    return;
                }
            }
            if (_enabled)
            {
                CallEnable();
            }
        }

        internal override void OnOwnerDeactivated()
        {
            if (EnableCalled)
            {
                CallDisable();
            }
        }

        private void CallEnable()
        {
            if (EnableCalled)
            {
                return;
            }
            EnableCalled = true;
            OnEnabledByEngine();
        }

        private void CallDisable()
        {
            if (!EnableCalled)
            {
                return;
            }
            EnableCalled = false;
            OnDisabledByEngine();
        }

        internal virtual void CallAwake()
        {
        }

        internal virtual void OnEnabledByEngine()
        {
        }

        internal virtual void OnDisabledByEngine()
        {
        }

        internal override void OnDestroying()
        {
            if (EnableCalled)
            {
                CallDisable();
            }
            OnDestroyedByEngine();
            base.OnDestroying();
        }

        internal virtual void OnDestroyedByEngine()
        {
        }
    }
}
