/*
 * Models a MusicXML right-margin element whose text is a plain decimal; it is not nullable, so an
 * unset margin reads as 0.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Xml.MusicXml.Generated {
    public class RightMargin : MXml {
        [MusicXmlContent("#text")]
		public decimal Value { get; set; }
    }
}
