// Stand-in for Zenject's fluent binders: Bind<T>().To<U>() / FromInstance / FromComponentInHierarchy, then AsSingle / AsCached / AsTransient.
using System;

namespace Zenject
{
    public class ScopeBinder
    {
        private protected ScopeBinder(Binding binding)
        {
            Binding = binding;
        }

        private protected Binding Binding { get; }

        /// <summary>
        /// Zenject's AsSingle shares one instance among every binding to the same concrete type in
        /// the container. Here it only caches per binding, exactly like AsCached.
        /// </summary>
        public void AsSingle() => Binding.Cached = true;

        public void AsCached() => Binding.Cached = true;

        public void AsTransient() => Binding.Cached = false;
    }

    public class FromBinderGeneric<TContract> : ScopeBinder
    {
        private readonly DiContainer _container;

        internal FromBinderGeneric(DiContainer container, Binding binding) : base(binding)
        {
            _container = container;
        }

        public FromBinderGeneric<TContract> To<TConcrete>() where TConcrete : TContract => To(typeof(TConcrete));

        public FromBinderGeneric<TContract> To(Type concreteType)
        {
            if (!typeof(TContract).IsAssignableFrom(concreteType))
            {
                throw new ZenjectException("'" + concreteType.FullName + "' does not derive from '" + typeof(TContract).FullName + "'.");
            }
            Binding.ConcreteType = concreteType;
            return this;
        }

        public ScopeBinder FromInstance(TContract instance)
        {
            Binding.Source = BindingSource.Instance;
            Binding.Instance = instance;
            if (instance != null)
            {
                _container.QueueForInject(instance);
            }
            return this;
        }

        public ScopeBinder FromComponentInHierarchy(bool includeInactive = true)
        {
            Binding.Source = BindingSource.ComponentInHierarchy;
            Binding.IncludeInactive = includeInactive;
            return this;
        }
    }
}
