/*
 * Describes one start or stop of a group of parts, with an optional name, abbreviation, bracket
 * symbol and barline as children.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Starts or stops a group of parts, such as a bracketed section.
    /// </summary>
    public class PartGroup : MXml
    {
        [MusicXmlContent("group-name")]
        public GroupName GroupName { get; set; }

        [MusicXmlContent("group-abbreviation")]
        public GroupAbbreviation GroupAbbreviation { get; set; }

        [MusicXmlContent("group-symbol")]
        public GroupSymbol GroupSymbol { get; set; }

        [MusicXmlContent("group-barline")]
        public GroupBarline GroupBarline { get; set; }

        [MusicXmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// Unlike the uint? number attributes elsewhere, this is a string, so any text is accepted
        /// and nothing converts it to a number.
        /// </summary>
        [MusicXmlAttribute("number")]
        public string Number { get; set; }
    }
}
