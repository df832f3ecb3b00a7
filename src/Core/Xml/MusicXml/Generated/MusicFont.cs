/*
 * Holds the score's default music font as four text attributes, each null when its attribute is
 * absent.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The default music font.
    /// </summary>
    public class MusicFont : MXml
    {
        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        /// <summary>
        /// Kept as text, so no numeric parsing or range check happens here.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }
    }
}
