/*
 * Root object of a partwise MusicXML score. Header children such as work, movement number and
 * title, identification, defaults and the part list are single references. Credits and parts
 * repeat, so they are lists created empty, which lets a reader append to them without a null
 * check.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The root of a partwise score: header elements, then the parts, each a list of measures.
    /// </summary>
    public class ScorePartwise : MXml
    {
        [MusicXmlContent("work")]
        public Work Work { get; set; }

        [MusicXmlContent("movement-number")]
        public MovementNumber MovementNumber { get; set; }

        [MusicXmlContent("movement-title")]
        public MovementTitle MovementTitle { get; set; }

        [MusicXmlContent("identification")]
        public Identification Identification { get; set; }

        [MusicXmlContent("defaults")]
        public Defaults Defaults { get; set; }

        [MusicXmlContent("credit")]
        public List<Credit> Credit { get; set; } = new List<Credit>();

        [MusicXmlContent("part-list")]
        public PartList PartList { get; set; }

        [MusicXmlContent("part")]
        public List<PartPartwise> Part { get; set; } = new List<PartPartwise>();

        /// <summary>
        /// Kept as text and never parsed as a number.
        /// </summary>
        [MusicXmlAttribute("version")]
        public string Version { get; set; }
    }
}
