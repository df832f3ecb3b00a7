/*
 * Keeps a beat-unit element's text content as a plain string with no checks.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    public class BeatUnit : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
