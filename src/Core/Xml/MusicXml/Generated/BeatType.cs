/*
 * Keeps a beat-type element's text content as an unparsed string for callers.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    public class BeatType : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
