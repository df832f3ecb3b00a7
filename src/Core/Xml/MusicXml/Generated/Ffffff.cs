/*
 * Declares Ffffff as an MXml subclass with no members of its own.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Ffffff : Veldetro.Core.Xml.MusicXml.BaseClasses.MXml
    {
    }
}
