/*
 * Holds one metadata field, with its text in Value and its label in the Name attribute.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A named metadata field.
    /// </summary>
    public class MiscellaneousField : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("name")]
        public string Name { get; set; }
    }
}
