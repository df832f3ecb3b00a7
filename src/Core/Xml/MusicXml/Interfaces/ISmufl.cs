/*
 * Lets a MusicXml element expose a single settable Smufl string.
 */
namespace Veldetro.Core.Xml.MusicXml.Interfaces
{
    public interface ISmufl
    {
        string Smufl { get; set; }
    }
}
