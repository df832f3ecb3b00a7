/*
 * Models a syl with six optional string attributes, a text value and a list of rend children. Text
 * and rend children are stored apart, so their relative order is not kept.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiSyl : MeiXml
    {
        [MusicXmlAttribute("con")]
        public string? ConAttr { get; set; }

        [MusicXmlAttribute("wordpos")]
        public string? WordposAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }

        [MusicXmlAttribute("halign")]
        public string? HalignAttr { get; set; }

        [MusicXmlAttribute("fontstyle")]
        public string? FontstyleAttr { get; set; }

        [MusicXmlAttribute("fontfam")]
        public string? FontfamAttr { get; set; }

        /// <summary>
        /// #text is the XML DOM node name for character data, not an element name.
        /// </summary>
        [MusicXmlContent("#text")]
        public string? TextValue { get; set; }

        [MusicXmlContent("rend")]
        public List<MeiRend> Rend { get; set; } = new();
    }
}
