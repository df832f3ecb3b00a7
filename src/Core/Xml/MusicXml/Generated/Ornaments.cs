/*
 * Groups the ornaments on a note: one optional child for each single ornament kind, an id, and a
 * list of accidental marks. Each single child is null when absent. The accidental-mark list starts
 * empty, so reading it needs no null check unless a caller assigns null.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

#nullable disable
#pragma warning disable CS1591
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Ornaments : MXml
    {
        /// <summary>
        /// Each of these properties holds at most one instance, so a second element of the same
        /// kind has no separate slot here.
        /// </summary>
        [MusicXmlContent("trill-mark")]
        public TrillMark TrillMark { get; set; }

        [MusicXmlContent("turn")]
        public Turn Turn { get; set; }

        [MusicXmlContent("delayed-turn")]
        public DelayedTurn DelayedTurn { get; set; }

        [MusicXmlContent("inverted-turn")]
        public InvertedTurn InvertedTurn { get; set; }

        [MusicXmlContent("delayed-inverted-turn")]
        public DelayedInvertedTurn DelayedInvertedTurn { get; set; }

        [MusicXmlContent("vertical-turn")]
        public VerticalTurn VerticalTurn { get; set; }

        [MusicXmlContent("inverted-vertical-turn")]
        public InvertedVerticalTurn InvertedVerticalTurn { get; set; }

        [MusicXmlContent("shake")]
        public Shake Shake { get; set; }

        [MusicXmlContent("wavy-line")]
        public WavyLine WavyLine { get; set; }

        [MusicXmlContent("mordent")]
        public Mordent Mordent { get; set; }

        [MusicXmlContent("inverted-mordent")]
        public InvertedMordent InvertedMordent { get; set; }

        [MusicXmlContent("schleifer")]
        public Schleifer Schleifer { get; set; }

        [MusicXmlContent("tremolo")]
        public Tremolo Tremolo { get; set; }

        [MusicXmlContent("haydn")]
        public Haydn Haydn { get; set; }

        [MusicXmlContent("other-ornament")]
        public OtherOrnament OtherOrnament { get; set; }

        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        /// <summary>
        /// Only this member is a List, so several accidental marks can be held at once; it is
        /// created empty with each new instance.
        /// </summary>
        [MusicXmlContent("accidental-mark")]
        public List<AccidentalMark> AccidentalMark { get; set; } = new List<AccidentalMark>();
    }
}
#pragma warning restore CS1591
#nullable restore
