/*
 * Holds a MusicXML measure-style, with at most one each of multiple-rest, measure-repeat,
 * beat-repeat and slash as optional child properties, plus number, id and font attributes.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Styles for a run of measures: multi-measure rests, measure and beat repeats, and slashes.
    /// </summary>
    public class MeasureStyle : MXml
    {
        /// <summary>
        /// All four children can be set together; the class does not choose between them.
        /// </summary>
        [MusicXmlContent("multiple-rest")]
        public MultipleRest MultipleRest { get; set; }

        [MusicXmlContent("measure-repeat")]
        public MeasureRepeat MeasureRepeat { get; set; }

        [MusicXmlContent("beat-repeat")]
        public BeatRepeat BeatRepeat { get; set; }

        [MusicXmlContent("slash")]
        public Slash Slash { get; set; }

        /// <summary>
        /// Number is uint?, so it is non-negative when present and null when absent.
        /// </summary>
        [MusicXmlAttribute("number")]
        public uint? Number { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }

        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }

        [MusicXmlAttribute("color")]
        public string Color { get; set; }
    }
}
