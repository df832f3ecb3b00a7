/*
 * Holds a lyric font that is selected by the same Number and Name strings that appear on Lyric.
 * The font itself is given by four string attributes.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The font of lyrics, for a lyric number and name.
    /// </summary>
    public class LyricFont : MXml
    {
        [MusicXmlAttribute("number")]
        public string Number { get; set; }

        [MusicXmlAttribute("name")]
        public string Name { get; set; }

        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        /// <summary>
        /// FontSize is a string and is kept as written, not parsed as a number.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }
    }
}
