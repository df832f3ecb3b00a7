/*
 * Groups the child elements that describe a transposition, each held as a separate typed object,
 * plus an id and a staff number that limits which staff it applies to.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Transpose : MXml
    {
        [MusicXmlContent("diatonic")]
        public Diatonic Diatonic { get; set; }
        [MusicXmlContent("chromatic")]
        public Chromatic Chromatic { get; set; }
        [MusicXmlContent("octave-change")]
        public OctaveChange OctaveChange { get; set; }
        /// <summary>
        /// No using System is present, so Double resolves to the element type of that name, not
        /// System.Double.
        /// </summary>
        [MusicXmlContent("double")]
        public Double Double { get; set; }
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        
        /// <summary>
        /// Unsigned, so a negative staff number cannot be stored.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Allows a transposition to apply to only the specified staff in the part. If absent, the transposition applies to all staves in the part. Per-staff transposition is most often used in parts that represent multiple instruments.")]
        public uint? Number { get; set; }
    }
}
