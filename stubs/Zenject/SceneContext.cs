// Stand-in for Zenject.SceneContext: on Awake it makes the scene's container, runs its installers and injects the scene's behaviours.
using System.Linq;
using UnityEngine;

namespace Zenject
{
    public class SceneContext : Context
    {
        private SceneContextRegistry _registry;
        private bool _installed;

        private void Awake() => Run();

        public void Run()
        {
            if (_installed)
            {
                return;
            }
            _installed = true;
            var project = ProjectContext.Instance;
            Container = new DiContainer(project.Container);
            Container.BindInstance(this);
            _registry = project.Container.Resolve<SceneContextRegistry>();
            _registry.Add(this);
            var scene = gameObject.scene;
            // Unlike Zenject, which leaves a GameObjectContext's children to that context, this
            // filter queues them for the scene container too.
            var behaviours = FindObjectsByType<GameObject>(FindObjectsInactive.Include)
                .Where(g => g.transform.parent == null && g.scene == scene)
                .SelectMany(g => g.GetComponentsInChildren<MonoBehaviour>(true))
                .Where(b => !(b is Context) && !(b is MonoInstaller))
                .ToList();
            foreach (var behaviour in behaviours)
            {
                Container.QueueForInject(behaviour);
            }
            InstallInstallers();
            foreach (var behaviour in behaviours)
            {
                Container.LazyInject(behaviour);
            }
        }

        private void OnDestroy() => _registry?.Remove(this);
    }
}
