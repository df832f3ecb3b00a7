// Stand-in for Zenject.Context: the base of the project and scene contexts, owner of a container and its installers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zenject
{
    public abstract class Context : MonoBehaviour
    {
        private List<MonoInstaller> _monoInstallers = new List<MonoInstaller>();

        public DiContainer Container { get; protected set; }

        public IEnumerable<MonoInstaller> Installers
        {
            get => _monoInstallers;
            set => _monoInstallers = value.ToList();
        }

        protected void InstallInstallers()
        {
            foreach (var installer in _monoInstallers)
            {
                Container.Inject(installer);
                installer.InstallBindings();
            }
        }
    }
}
