/*
 * Keeps a beats element's text content as a string, left unparsed.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    public class Beats : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
