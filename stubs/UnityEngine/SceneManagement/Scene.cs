// Stand-in for UnityEngine.SceneManagement.Scene: the one scene the start builds.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(int handle, string name)
        {
            this.handle = handle;
            this.name = name;
        }

        public int handle { get; }

        public string name { get; }

        public bool IsValid() => handle != 0;

        public override bool Equals(object other) => other is Scene s && s.handle == handle;

        public override int GetHashCode() => handle;

        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;

        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
    }
}
