// Stand-in for Zenject's binding model: where a contract's instance comes from and how long it is kept.
using System;
using System.Linq;
using UnityEngine;

namespace Zenject
{
    internal enum BindingSource
    {
        New,
        Instance,
        ComponentInHierarchy
    }

    internal sealed class Binding
    {
        private readonly object _gate = new object();
        private object _cached;

        internal Binding(Type contractType)
        {
            ContractType = contractType;
            ConcreteType = contractType;
        }

        internal Type ContractType { get; }

        internal Type ConcreteType { get; set; }

        internal BindingSource Source { get; set; }

        internal object Instance { get; set; }

        internal bool IncludeInactive { get; set; } = true;

        internal bool Cached { get; set; }

        internal object Provide(DiContainer container)
        {
            if (Source == BindingSource.Instance)
            {
                return Instance;
            }
            if (!Cached)
            {
                return Create(container);
            }
            lock (_gate)
            {
                return _cached ??= Create(container);
            }
        }

        private object Create(DiContainer container)
        {
            if (Source == BindingSource.New)
            {
                return container.Instantiate(ConcreteType);
            }
            // Zenject searches the hierarchy of the current and parent contexts, but this stub
            // takes the first match among all loaded objects.
            return UnityEngine.Object.FindObjectsByType<Component>(IncludeInactive ? FindObjectsInactive.Include : FindObjectsInactive.Exclude)
                .FirstOrDefault(c => ConcreteType.IsInstanceOfType(c))
                ?? throw new ZenjectException("Unable to find a component of type '" + ConcreteType.FullName + "' in the hierarchy.");
        }
    }
}
