// Stand-in for Zenject.SceneContextRegistry: finds the container of a loaded scene.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace Zenject
{
    public class SceneContextRegistry
    {
        private readonly Dictionary<Scene, SceneContext> _contexts = new Dictionary<Scene, SceneContext>();

        public void Add(SceneContext context)
        {
            lock (_contexts)
            {
                _contexts.Add(context.gameObject.scene, context);
            }
        }

        public void Remove(SceneContext context)
        {
            lock (_contexts)
            {
                // Removes only when this same context is registered, and stays silent otherwise;
                // Zenject removes the scene's entry by key and logs a warning when nothing was
                // there.
                if (_contexts.TryGetValue(context.gameObject.scene, out var registered) && ReferenceEquals(registered, context))
                {
                    _contexts.Remove(context.gameObject.scene);
                }
            }
        }

        public DiContainer GetContainerForScene(Scene scene)
        {
            lock (_contexts)
            {
                if (_contexts.TryGetValue(scene, out var context))
                {
                    return context.Container;
                }
            }
            throw new ZenjectException("Unable to find DiContainer for scene '" + scene.name + "'");
        }
    }
}
