/*
 * Groups the diatonic, chromatic, octave-change and doubling children that describe a part's
 * transposition.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The transposition of a part from concert pitch.
    /// </summary>
    public class PartTranspose : MXml
    {
        [MusicXmlContent("diatonic")]
        public Diatonic Diatonic { get; set; }

        [MusicXmlContent("chromatic")]
        public Chromatic Chromatic { get; set; }

        [MusicXmlContent("octave-change")]
        public OctaveChange OctaveChange { get; set; }

        /// <summary>
        /// Double is the generated class from this namespace, not System.Double, because System is
        /// not imported.
        /// </summary>
        [MusicXmlContent("double")]
        public Double Double { get; set; }
    }
}
