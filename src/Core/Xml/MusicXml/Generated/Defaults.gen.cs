/*
 * Holds the layout and font settings of a MusicXML defaults element as an MXml subclass, with each
 * property tagged by the child element name it maps to. Single children are plain references that
 * stay null until set, and the repeatable children are lists.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Defaults : MXml
    {
        [MusicXmlContent("scaling")]
        public Scaling Scaling { get; set; }

        [MusicXmlContent("concert-score")]
        public ConcertScore ConcertScore { get; set; }

        [MusicXmlContent("page-layout")]
        public PageLayout PageLayout { get; set; }

        [MusicXmlContent("system-layout")]
        public SystemLayout SystemLayout { get; set; }

        [MusicXmlContent("appearance")]
        public Appearance Appearance { get; set; }

        [MusicXmlContent("music-font")]
        public MusicFont MusicFont { get; set; }

        [MusicXmlContent("word-font")]
        public WordFont WordFont { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new instance can be appended to without a null check,
        /// though a setter can still replace it with null.
        /// </summary>
        [MusicXmlContent("staff-layout")]
        public List<StaffLayout> StaffLayout { get; set; } = new List<StaffLayout>();

        [MusicXmlContent("lyric-font")]
        public List<LyricFont> LyricFont { get; set; } = new List<LyricFont>();

        [MusicXmlContent("lyric-language")]
        public List<LyricLanguage> LyricLanguage { get; set; } = new List<LyricLanguage>();
        
    }
}
