/*
 * Models the notations element of a note, with footnote and level as single children, print-object
 * and id as attributes, and fourteen kinds of notation element held together in one list.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Notations attached to a note: ties, slurs, tuplets, ornaments, technical marks, articulations, dynamics and fermatas.
    /// </summary>
    public class Notations : MXml
    {
        [MusicXmlContent("footnote")]
        public Footnote Footnote { get; set; }

        [MusicXmlContent("level")]
        public Level Level { get; set; }

        /// <summary>
        /// The list is typed as the MXml base so elements of all fourteen names fit in it, and
        /// callers must check each item's runtime type.
        /// </summary>
        [MusicXmlContent(new string[] { "tied", "slur", "tuplet", "glissando", "slide", "ornaments", "technical", "articulations", "dynamics", "fermata", "arpeggiate", "non-arpeggiate", "accidental-mark", "other-notation" })]
        public List<MXml> Children { get; set; } = new List<MXml>();

        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
