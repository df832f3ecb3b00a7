/*
 * Wraps at most one source child as a nullable MeiSource.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiSourceDesc : MeiXml
    {
        [MusicXmlContent("source")]
        public MeiSource? Source { get; set; }
    }
}
