/*
 * Text layout settings a MusicXml element can expose: direction, enclosure, alignment, spacing and
 * line height, rotation, line decorations, language and space handling. Line decorations are
 * nullable unsigned counts.
 */
namespace Veldetro.Core.Xml.MusicXml.Interfaces
{
    public interface IAlign
    {
        string Dir { get; set; }
        string Enclosure { get; set; }
        string Halign { get; set; }
        string Valign { get; set; }
        string Justify { get; set; }
        string LetterSpacing { get; set; }
        string LineHeight { get; set; }
        ushort? LineThrough { get; set; }
        decimal? Rotation { get; set; }
        ushort? Overline { get; set; }
        ushort? Underline { get; set; }
        string XmlLang { get; set; }
        string XmlSpace { get; set; }
    }
}
