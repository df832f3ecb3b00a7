// Stand-in for UnityEngine.SceneManagement.SceneManager: answers the single active scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Scene Main = new Scene(1, "Main");

        public static Scene GetActiveScene() => Main;
    }
}
