/*
 * Models a MusicXML repeat element as an MXml property bag whose four attributes start null and
 * are not checked against one another.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Xml.MusicXml.Generated {
    public class Repeat : MXml {
        [MusicXmlAttribute("direction")]
		[ApiDocs("The start of the repeat has a forward direction while the end of the repeat has a backward direction.")]
        public string Direction { get; set; }

        [MusicXmlAttribute("after-jump")]
		[ApiDocs("Indicates if the repeats are played after a jump due to a da capo or dal segno. It is only used with backward repeats that are not part of an ending.")]
        public bool? AfterJump { get; set; }

        /// <summary>
        /// uint? keeps the play count non-negative; this class does not check whether the repeat is
        /// backward before the count is set.
        /// </summary>
        [MusicXmlAttribute("times")]
		[ApiDocs("Indicates the number of times the repeated section is played. It is only used with backward repeats that are not part of an ending.")]
        public uint? Times { get; set; }

        /// <summary>
        /// Unlike the bool? AfterJump, this is a string, so values beyond yes and no can be stored.
        /// </summary>
        [MusicXmlAttribute("winged")]
		[ApiDocs("Indicates whether the repeat has winged extensions that appear above and below the barline.")]
        public string Winged { get; set; }
    }
}
