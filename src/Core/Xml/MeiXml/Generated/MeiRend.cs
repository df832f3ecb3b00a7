/*
 * Models a rend element whose own rend children nest recursively through List<MeiRend>, beside lb
 * children, comments and a text value. Every attribute stays an unparsed string.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiRend : MeiXml
    {
        [MusicXmlAttribute("halign")]
        public string? HalignAttr { get; set; }

        [MusicXmlAttribute("valign")]
        public string? ValignAttr { get; set; }

        [MusicXmlAttribute("fontsize")]
        public string? FontsizeAttr { get; set; }

        [MusicXmlAttribute("color")]
        public string? ColorAttr { get; set; }

        [MusicXmlAttribute("fontstyle")]
        public string? FontstyleAttr { get; set; }

        [MusicXmlAttribute("fontweight")]
        public string? FontweightAttr { get; set; }

        [MusicXmlAttribute("fontname")]
        public string? FontnameAttr { get; set; }

        [MusicXmlAttribute("fontfam")]
        public string? FontfamAttr { get; set; }

        /// <summary>
        /// These names carry the reserved xml: prefix, so they are tagged by their qualified form
        /// rather than by a bare local name.
        /// </summary>
        [MusicXmlAttribute("xml:lang")]
        public string? XmlLangAttr { get; set; }

        [MusicXmlAttribute("xml:space")]
        public string? XmlSpaceAttr { get; set; }

        [MusicXmlAttribute("rend")]
        public string? RendAttr { get; set; }

        /// <summary>
        /// This is a single string beside the child lists, so the type keeps no record of where
        /// text falls between rend or lb children.
        /// </summary>
        [MusicXmlContent("#text")]
        public string? TextValue { get; set; }

        [MusicXmlContent("rend")]
        public List<MeiRend> Rend { get; set; } = new();

        [MusicXmlContent("lb")]
        public List<MeiLb> Lb { get; set; } = new();

        [MusicXmlContent("#comment")]
        public List<MeiComment> Comment { get; set; } = new();
    }
}
