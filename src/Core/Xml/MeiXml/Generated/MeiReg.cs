// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds a reg element's type attribute and one optional expansion child, the same child type
    /// MeiOrig holds.
    /// </summary>
    public class MeiReg :
        MeiXml
    {
        [Attributes("type")] public string TypeAttr { get; set; }
        [Content("expansion")] public MeiExpansion Expansion { get; set; }
    }
}
