// Stand-in for UnityEngine.TextCore.Text.TextSettings: text settings with fallback fonts.
using System.Collections.Generic;

namespace UnityEngine.TextCore.Text
{
    public class TextSettings : ScriptableObject
    {
        public List<FontAsset> fallbackFontAssets { get; set; } = new List<FontAsset>();
    }
}
