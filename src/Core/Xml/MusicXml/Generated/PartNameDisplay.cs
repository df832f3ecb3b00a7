using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The formatted part name, when it differs from the plain part name.
    /// </summary>
    public class PartNameDisplay : MXml
    {
        [MusicXmlContent(new string[] { "display-text", "accidental-text" })]
        public List<MXml> Children { get; set; } = new List<MXml>();

        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }
    }
}
