/*
 * Holds an other-dynamics element's text in Value and an optional SMuFL glyph name in Smufl, both
 * plain strings tied to their XML names by the mapping markers.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class OtherDynamics : MXml
    {
        [MusicXmlContent(@"#text")]
        public string Value { get; set; }

        [ApiDocs(@"Indicates a particular Standard Music Font Layout (SMuFL) character using its canonical glyph name. Sometimes this is a formatting choice, and sometimes this is a refinement of the semantic meaning of an element.")]
        [MusicXmlAttribute(@"smufl")]
        public string Smufl { get; set; }
    }
}
