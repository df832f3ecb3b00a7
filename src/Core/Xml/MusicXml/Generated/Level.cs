/*
 * Holds an editorial level, with the level text in Value. Its attributes say whether the level is
 * a reference and how it is bracketed or parenthesized.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Editorial level of an element, with its brackets or parentheses.
    /// </summary>
    public class Level : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("reference")]
        public bool? Reference { get; set; }

        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        [MusicXmlAttribute("parentheses")]
        public bool? Parentheses { get; set; }

        [MusicXmlAttribute("bracket")]
        public bool? Bracket { get; set; }

        /// <summary>
        /// Size is a string and is kept as written, without being parsed.
        /// </summary>
        [MusicXmlAttribute("size")]
        public string Size { get; set; }
    }
}
