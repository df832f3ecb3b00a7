/*
 * Keeps the fifths text as a non-nullable int, so an unset Value reads as 0.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Fifths : Veldetro.Core.Xml.MusicXml.BaseClasses.MXml
    {
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent("#text")]
        public int Value { get; set; }
    }
}
