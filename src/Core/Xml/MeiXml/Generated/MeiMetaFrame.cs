// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds the n and token attributes of a metaFrame element as strings, together with one
    /// optional frameInfo child that stays null when absent.
    /// </summary>
    public class MeiMetaFrame :
        MeiXml
    {
        [Attributes("n")] public string NAttr { get; set; }
        [Attributes("token")] public string TokenAttr { get; set; }
        [Content("frameInfo")] public MeiFrameInfo FrameInfo { get; set; }
    }
}
