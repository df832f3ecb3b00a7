using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Engraving.Engravings.Utils;

namespace Veldetro.Core.Engraving
{
    // The built-in engraving assets: glyph sources and font files.
    public sealed class EngravingAssets
    {
        // Size limit for a single asset, in bytes (4 MiB).
        public const int MaxBytes = 4 * 1024 * 1024;

        /// <summary>
        /// Example: "Bravura" gives "engraving/fonts/Bravura.ttf". No check is made that the name
        /// is valid.
        /// </summary>
        public static string FontUrl(string fontName) => "engraving/fonts/" + fontName + ".ttf";

        /// <summary>
        /// One name per font face, with Bold|Italic as a combined face. Names come from GetFontName
        /// and are built once, when the type is first used.
        /// </summary>
        public static readonly IReadOnlyList<string> FontNames = new[]
        {
            EngravingFontFace.Regular,
            EngravingFontFace.Bold,
            EngravingFontFace.Italic,
            EngravingFontFace.Bold | EngravingFontFace.Italic,
            EngravingFontFace.Music,
        }.Select(face => face.GetFontName()).ToList();

        // Glyph sources by name.
        public Dictionary<string, EngravingGlyphAsset> Glyphs { get; set; } = new Dictionary<string, EngravingGlyphAsset>();

        // Font files by name.
        public Dictionary<string, byte[]> Fonts { get; set; } = new Dictionary<string, byte[]>();
    }

    public sealed class EngravingGlyphAsset
    {
        public string ViewBox { get; set; } = "";
        public Dictionary<string, string> RootAttributes { get; set; } = new Dictionary<string, string>();
        public string Drawing { get; set; } = "";
    }
}
