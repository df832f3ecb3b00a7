/*
 * Declares Fffff as an MXml subclass with no members of its own.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Fffff : Veldetro.Core.Xml.MusicXml.BaseClasses.MXml
    {
    }
}
