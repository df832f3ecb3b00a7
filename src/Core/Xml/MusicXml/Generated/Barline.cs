/*
 * Maps a barline element with its bar style, repeat, ending and ornament children and its location
 * attributes. Fermata is the only child kind kept as a list.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The style of a barline and the repeats, endings, segnos, codas and fermatas on it.
    /// </summary>
    public class Barline : MXml
    {
        [MusicXmlContent("bar-style")]
        public BarStyle BarStyle { get; set; }

        [MusicXmlContent("footnote")]
        public Footnote Footnote { get; set; }

        [MusicXmlContent("level")]
        public Level Level { get; set; }

        [MusicXmlContent("wavy-line")]
        public WavyLine WavyLine { get; set; }

        [MusicXmlContent("segno")]
        public Segno Segno { get; set; }

        [MusicXmlContent("coda")]
        public Coda Coda { get; set; }

        [MusicXmlContent("fermata")]
        public List<Fermata> Fermata { get; set; } = new List<Fermata>();

        [MusicXmlContent("ending")]
        public Ending Ending { get; set; }

        [MusicXmlContent("repeat")]
        public Repeat Repeat { get; set; }

        [MusicXmlAttribute("location")]
        public string Location { get; set; }

        /// <summary>
        /// Named SegnoAttribute because the class already has a Segno property for the child
        /// element, and C# allows one member per name. It still binds to the XML attribute segno.
        /// </summary>
        [MusicXmlAttribute("segno")]
        public string SegnoAttribute { get; set; }

        /// <summary>
        /// Renamed for the same reason, beside the Coda child property.
        /// </summary>
        [MusicXmlAttribute("coda")]
        public string CodaAttribute { get; set; }

        /// <summary>
        /// A nullable decimal attribute here, whereas Attributes binds divisions to a child
        /// element.
        /// </summary>
        [MusicXmlAttribute("divisions")]
        public decimal? Divisions { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
