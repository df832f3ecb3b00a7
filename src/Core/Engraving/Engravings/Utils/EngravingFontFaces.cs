/*
 * Turns a font face's flags into the name of the font to draw it with.
 */
namespace Veldetro.Core.Engraving.Engravings.Utils
{
    public static class EngravingFontFaces
    {
        public const string MusicFontName = "Bravura";
        public const string TextFontName = "Serif";

        public static string GetFontName(this EngravingFontFace face)
        {
            // Music outranks the style flags, so Music with Bold still yields the music font.
            if (face.HasFlag(EngravingFontFace.Music)) return MusicFontName;
            var bold = face.HasFlag(EngravingFontFace.Bold);
            var italic = face.HasFlag(EngravingFontFace.Italic);
            return TextFontName + "-" + (bold && italic ? "BoldItalic" : bold ? "Bold" : italic ? "Italic" : "Regular");
        }
    }
}
