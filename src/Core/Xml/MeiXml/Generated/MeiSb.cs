/*
 * Models an sb element that carries only an optional type attribute string.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiSb : MeiXml
    {
        [MusicXmlAttribute("type")]
        public string? TypeAttr { get; set; }
    }
}
