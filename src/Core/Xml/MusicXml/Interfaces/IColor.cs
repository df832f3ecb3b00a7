/*
 * Lets a MusicXml element expose a settable color string.
 */
namespace Veldetro.Core.Xml.MusicXml.Interfaces
{
    public interface IColor
    {
        string Color { get; set; }
    }
}
