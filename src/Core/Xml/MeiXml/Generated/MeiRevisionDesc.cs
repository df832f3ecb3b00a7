/*
 * Holds at most one change child, as a nullable MeiChange rather than a list.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiRevisionDesc : MeiXml
    {
        [MusicXmlContent("change")]
        public MeiChange? Change { get; set; }
    }
}
