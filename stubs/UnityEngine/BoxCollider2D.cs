// Stand-in for UnityEngine.BoxCollider2D: a rectangular 2D collider that can be switched on and off.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        public Vector2 offset { get; set; }
    }
}
