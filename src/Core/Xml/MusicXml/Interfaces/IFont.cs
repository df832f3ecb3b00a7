/*
 * Lets a MusicXml element expose font family, size, style and weight, all as strings.
 */
namespace Veldetro.Core.Xml.MusicXml.Interfaces
{
    public interface IFont
    {
        string FontFamily { get; set; }
        string FontSize { get; set; }
        string FontStyle { get; set; }
        string FontWeight { get; set; }
    }
}
