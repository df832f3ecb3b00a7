/*
 * Models a MusicXML rest element: two optional child elements that start null, plus a bool?
 * measure flag where null means the attribute was not given.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Xml.MusicXml.Generated {
    public class Rest : MXml {
        [MusicXmlContent("display-step")]
		public DisplayStep DisplayStep { get; set; }

        [MusicXmlContent("display-octave")]
		public DisplayOctave DisplayOctave { get; set; }

        [MusicXmlAttribute("measure")]
		[ApiDocs("If yes, this indicates this is a complete measure rest.")]
        public bool? Measure { get; set; }
    }
}
