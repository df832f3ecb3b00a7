/*
 * Models a score as one optional scoreDef, followed by section and ending children in separate
 * lists that start empty and keep no order between them.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiScore : MeiXml
    {
        [MusicXmlContent("scoreDef")]
        public MeiScoreDef? ScoreDef { get; set; }

        [MusicXmlContent("section")]
        public List<MeiSection> Section { get; set; } = new();

        [MusicXmlContent("ending")]
        public List<MeiEnding> Ending { get; set; } = new();
    }
}
