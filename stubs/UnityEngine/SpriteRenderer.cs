// Stand-in for UnityEngine.SpriteRenderer: draws a sprite tinted by a colour at its transform.
namespace UnityEngine
{
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;

        public Vector2 size { get; set; }
    }
}
