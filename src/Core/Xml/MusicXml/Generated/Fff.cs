/*
 * Declares Fff as an MXml subclass with no members of its own.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Fff : Veldetro.Core.Xml.MusicXml.BaseClasses.MXml
    {
    }
}
