/*
 * Wraps the text content of a hole-type element as one string.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public  class HoleType : MXml
    {
       
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
