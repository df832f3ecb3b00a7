// Stand-in for UnityEngine.TextCore.Text.FontAsset: a text font built from a font file.
namespace UnityEngine.TextCore.Text
{
    public class FontAsset : ScriptableObject
    {
        public Font sourceFontFile { get; private set; }

        public static FontAsset CreateFontAsset(Font font)
        {
            if (font == null)
            {
                return null;
            }
            var asset = CreateInstance<FontAsset>();
            asset.name = font.name;
            asset.sourceFontFile = font;
            return asset;
        }
    }
}
