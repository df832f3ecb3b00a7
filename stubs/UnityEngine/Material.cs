// Stand-in for UnityEngine.Material: a texture and tint to draw meshes with.
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(Texture mainTexture)
        {
            this.mainTexture = mainTexture;
        }

        public Texture mainTexture { get; set; }

        public Color color { get; set; } = Color.white;
    }
}
