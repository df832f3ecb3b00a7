/*
 * Models a MusicXML release element with one decimal? offset, so fractional or negative division
 * counts are stored and null means no offset.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Xml.MusicXml.Generated {
    public class Release : MXml {
        [MusicXmlAttribute("offset")]
		[ApiDocs("Specifies where the release starts in terms of divisions relative to the current note.")]
        public decimal? Offset { get; set; }
    }
}
