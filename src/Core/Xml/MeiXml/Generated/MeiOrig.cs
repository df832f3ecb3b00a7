// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds an orig element whose only mapped child is a single expansion, which is null until
    /// set. MeiReg uses the same child type.
    /// </summary>
    public class MeiOrig :
        MeiXml
    {
        [Content("expansion")] public MeiExpansion Expansion { get; set; }
    }
}
