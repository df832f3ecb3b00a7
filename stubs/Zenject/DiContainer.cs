// Stand-in for Zenject.DiContainer: bindings by contract type, resolve through parent containers, and injection of [Inject] members.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    public class DiContainer
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly DiContainer _parent;
        private readonly Dictionary<Type, List<Binding>> _bindings = new Dictionary<Type, List<Binding>>();
        private readonly HashSet<object> _pendingInjects = new HashSet<object>(ReferenceEqualityComparer.Instance);
        private readonly object _gate = new object();

        public DiContainer() : this(null)
        {
        }

        public DiContainer(DiContainer parentContainer)
        {
            _parent = parentContainer;
            var self = Add(typeof(DiContainer));
            self.Source = BindingSource.Instance;
            self.Instance = this;
        }

        public FromBinderGeneric<TContract> Bind<TContract>() => new FromBinderGeneric<TContract>(this, Add(typeof(TContract)));

        public ScopeBinder BindInstance<TContract>(TContract instance) => Bind<TContract>().FromInstance(instance);

        public TContract Resolve<TContract>() => (TContract)Resolve(typeof(TContract));

        public object Resolve(Type contractType)
        {
            if (TryResolveCore(contractType, out var instance))
            {
                return instance;
            }
            throw new ZenjectException("Unable to resolve '" + contractType.FullName + "'.");
        }

        public TContract TryResolve<TContract>() where TContract : class => (TContract)TryResolve(typeof(TContract));

        public object TryResolve(Type contractType) => TryResolveCore(contractType, out var instance) ? instance : null;

        public void Inject(object injectable)
        {
            lock (_gate)
            {
                _pendingInjects.Remove(injectable);
            }
            var chain = Hierarchy(injectable.GetType()).ToList();
            foreach (var type in chain)
            {
                // Zenject skips an unbound member marked optional on InjectAttribute. This stub
                // reads neither Optional nor Id, so every unbound member makes Resolve throw.
                foreach (var field in type.GetFields(Members).Where(IsInjected))
                {
                    field.SetValue(injectable, Resolve(field.FieldType));
                }
                foreach (var property in type.GetProperties(Members).Where(IsInjected))
                {
                    property.SetValue(injectable, Resolve(property.PropertyType));
                }
            }
            foreach (var type in chain)
            {
                foreach (var method in type.GetMethods(Members).Where(IsInjected))
                {
                    Invoke(() => method.Invoke(injectable, ResolveArguments(method)));
                }
            }
        }

        public void InjectGameObject(GameObject gameObject)
        {
            foreach (var behaviour in gameObject.GetComponentsInChildren<MonoBehaviour>(true))
            {
                Inject(behaviour);
            }
        }

        internal void QueueForInject(object injectable)
        {
            lock (_gate)
            {
                _pendingInjects.Add(injectable);
            }
        }

        internal void LazyInject(object injectable)
        {
            bool pending;
            lock (_gate)
            {
                pending = _pendingInjects.Remove(injectable);
            }
            if (pending)
            {
                Inject(injectable);
            }
        }

        internal Binding Add(Type contractType)
        {
            var binding = new Binding(contractType);
            lock (_gate)
            {
                if (!_bindings.TryGetValue(contractType, out var list))
                {
                    _bindings[contractType] = list = new List<Binding>();
                }
                list.Add(binding);
            }
            return binding;
        }

        internal object Instantiate(Type concreteType)
        {
            if (typeof(Component).IsAssignableFrom(concreteType))
            {
                throw new ZenjectException("'" + concreteType.FullName + "' is a component: bind it from the hierarchy or an instance.");
            }
            var constructors = concreteType.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var constructor = constructors.FirstOrDefault(IsInjected)
                ?? constructors.Where(c => c.IsPublic).OrderBy(c => c.GetParameters().Length).FirstOrDefault()
                ?? throw new ZenjectException("'" + concreteType.FullName + "' has no constructor to call.");
            var instance = Invoke(() => constructor.Invoke(ResolveArguments(constructor)));
            Inject(instance);
            return instance;
        }

        /// <summary>
        /// Zenject fills a List&lt;T&gt; contract with every matching binding. This stub looks a
        /// List&lt;T&gt; up as its own contract type, so it resolves only if List&lt;T&gt; itself
        /// was bound.
        /// </summary>
        private bool TryResolveCore(Type contractType, out object instance)
        {
            List<Binding> list;
            lock (_gate)
            {
                _bindings.TryGetValue(contractType, out list);
                list = list?.ToList();
            }
            if (list == null || list.Count == 0)
            {
                instance = null;
                return _parent != null && _parent.TryResolveCore(contractType, out instance);
            }
            if (list.Count > 1)
            {
                throw new ZenjectException("Found multiple matches when only one was expected for type '" + contractType.FullName + "'.");
            }
            instance = list[0].Provide(this);
            if (instance != null)
            {
                LazyInject(instance);
            }
            return instance != null;
        }

        private object[] ResolveArguments(MethodBase method) =>
            method.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();

        private static object Invoke(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw new ZenjectException("Injection failed: " + e.InnerException.Message, e.InnerException);
            }
        }

        private static IEnumerable<Type> Hierarchy(Type type)
        {
            var chain = new List<Type>();
            for (; type != null && type != typeof(object); type = type.BaseType)
            {
                chain.Insert(0, type);
            }
            return chain;
        }

        private static bool IsInjected(MemberInfo member) => member.IsDefined(typeof(InjectAttribute), true);
    }
}
