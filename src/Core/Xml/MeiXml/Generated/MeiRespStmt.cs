/*
 * Holds persName and name children in two separate lists that start empty and keep no order
 * between the two kinds.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiRespStmt : MeiXml
    {
        [MusicXmlContent("persName")]
        public List<MeiPersName> PersName { get; set; } = new();

        [MusicXmlContent("name")]
        public List<MeiName> Name { get; set; } = new();
    }
}
