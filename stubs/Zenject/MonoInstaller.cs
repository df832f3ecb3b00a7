// Stand-in for Zenject.MonoInstaller: a scene component that adds bindings to its context's container.
using UnityEngine;

namespace Zenject
{
    public class MonoInstaller : MonoBehaviour
    {
        [Inject]
        protected DiContainer Container { get; set; }

        public virtual void InstallBindings()
        {
        }
    }
}
