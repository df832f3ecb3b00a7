/*
 * Models a section that can nest further sections through List<MeiSection>. Expansion and choice
 * are single optional children, and every other child kind has its own list, which starts empty.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiSection : MeiXml
    {
        [MusicXmlContent("expansion")]
        public MeiExpansion? Expansion { get; set; }

        [MusicXmlContent("choice")]
        public MeiChoice? Choice { get; set; }

        /// <summary>
        /// Measures, sb, pb, nested sections, endings, scoreDef and staffDef each go in a separate
        /// list, so the type does not record how they interleave in the document.
        /// </summary>
        [MusicXmlContent("measure")]
        public List<MeiMeasure> Measure { get; set; } = new();

        [MusicXmlContent("sb")]
        public List<MeiSb> Sb { get; set; } = new();

        [MusicXmlContent("pb")]
        public List<MeiPb> Pb { get; set; } = new();

        [MusicXmlContent("section")]
        public List<MeiSection> Section { get; set; } = new();

        [MusicXmlContent("ending")]
        public List<MeiEnding> Ending { get; set; } = new();

        [MusicXmlContent("scoreDef")]
        public List<MeiScoreDef> ScoreDef { get; set; } = new();

        [MusicXmlContent("staffDef")]
        public List<MeiStaffDef> StaffDef { get; set; } = new();
    }
}
