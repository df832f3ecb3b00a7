/*
 * Holds one MusicXML lyric on a note. Each child element is a single optional property that is
 * null when the element is absent, and the lyric's identity, placement and layout are attributes.
 * Number and Name are the same keys that LyricFont and LyricLanguage carry, so those settings are
 * matched to a lyric by these strings.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A lyric syllable, extension or humming/laughing on a note.
    /// </summary>
    public class Lyric : MXml
    {
        /// <summary>
        /// Syllabic, Text, Elision and Extend describe a sung syllable, while Laughing and Humming
        /// are content-less marker elements. Any combination can be set here, so the choice named
        /// in the summary rests with the code that fills the object.
        /// </summary>
        [MusicXmlContent("syllabic")]
        public Syllabic Syllabic { get; set; }

        [MusicXmlContent("text")]
        public Text Text { get; set; }

        [MusicXmlContent("elision")]
        public Elision Elision { get; set; }

        [MusicXmlContent("extend")]
        public Extend Extend { get; set; }

        [MusicXmlContent("laughing")]
        public Laughing Laughing { get; set; }

        [MusicXmlContent("humming")]
        public Humming Humming { get; set; }

        [MusicXmlContent("end-line")]
        public EndLine EndLine { get; set; }

        [MusicXmlContent("end-paragraph")]
        public EndParagraph EndParagraph { get; set; }

        [MusicXmlContent("footnote")]
        public Footnote Footnote { get; set; }

        [MusicXmlContent("level")]
        public Level Level { get; set; }

        /// <summary>
        /// Number is a string, so comparisons are textual: "1" and "01" do not match.
        /// </summary>
        [MusicXmlAttribute("number")]
        public string Number { get; set; }

        [MusicXmlAttribute("name")]
        public string Name { get; set; }

        [MusicXmlAttribute("justify")]
        public string Justify { get; set; }

        [MusicXmlAttribute("placement")]
        public string Placement { get; set; }

        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }

        [MusicXmlAttribute("time-only")]
        public string TimeOnly { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }

        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        [MusicXmlAttribute("color")]
        public string Color { get; set; }
    }
}
