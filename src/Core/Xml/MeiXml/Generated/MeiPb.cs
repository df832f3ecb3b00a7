// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds the n and type attributes of a pb element as strings. The element has no mapped child
    /// content.
    /// </summary>
    public class MeiPb :
        MeiXml
    {
        [Attributes("n")] public string NAttr { get; set; }
        [Attributes("type")] public string TypeAttr { get; set; }
    }
}
