// Stand-in for UnityEngine.Renderer: the base of components that draw, with an on/off switch and a sorting order.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        public int sortingOrder { get; set; }

        public bool isVisible => enabled && gameObject.activeInHierarchy;
    }
}
