/*
 * Groups a staff's type, line count, tuning, capo and size as child elements. The staff-tuning
 * entries sit in a list created empty so tunings can be added one per line. Attributes pick the
 * staff number and print options, each nullable so an omitted attribute reads as null.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The type, lines, tuning and size of a staff.
    /// </summary>
    public class StaffDetails : MXml
    {
        [MusicXmlContent("staff-type")]
        public StaffType StaffType { get; set; }

        [MusicXmlContent("staff-lines")]
        public StaffLines StaffLines { get; set; }

        [MusicXmlContent("staff-tuning")]
        public List<StaffTuning> StaffTuning { get; set; } = new List<StaffTuning>();

        [MusicXmlContent("capo")]
        public Capo Capo { get; set; }

        [MusicXmlContent("staff-size")]
        public StaffSize StaffSize { get; set; }

        /// <summary>
        /// Null when omitted; MusicXML then applies these details to every staff of the part.
        /// </summary>
        [MusicXmlAttribute("number")]
        public uint? Number { get; set; }

        [MusicXmlAttribute("show-frets")]
        public string ShowFrets { get; set; }

        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }

        [MusicXmlAttribute("print-spacing")]
        public bool? PrintSpacing { get; set; }
    }
}
