/*
 * Declares F as an MXml subclass that adds no members of its own.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class F : Veldetro.Core.Xml.MusicXml.BaseClasses.MXml
    {
    }
}
