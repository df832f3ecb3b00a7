// Stand-in for prefab assets: a GameObject outside the scene that only Instantiate brings to life.
namespace UnityEngine
{
    public static class PrefabAsset
    {
        /// <summary>A prefab root for the start to fill: its hierarchy gets no lifecycle calls and finders skip it.</summary>
        public static GameObject Create(string name) => new GameObject(name, true);
    }
}
