// Stand-in for Zenject.ProjectContext: the app-wide context made on first use; its container parents every scene's.
using UnityEngine;

namespace Zenject
{
    /// <summary>
    /// This stub always builds a bare holder object, whereas Zenject first instantiates a
    /// ProjectContext prefab from Resources when one exists.
    /// </summary>
    public class ProjectContext : Context
    {
        private static readonly object Gate = new object();
        private static ProjectContext _instance;

        public static ProjectContext Instance
        {
            get
            {
                lock (Gate)
                {
                    if (_instance == null)
                    {
                        var holder = new GameObject("ProjectContext");
                        DontDestroyOnLoad(holder);
                        var context = holder.AddComponent<ProjectContext>();
                        context.Container = new DiContainer();
                        context.Container.BindInstance(context);
                        context.Container.Bind<SceneContextRegistry>().AsSingle();
                        context.InstallInstallers();
                        _instance = context;
                    }
                    return _instance;
                }
            }
        }
    }
}
