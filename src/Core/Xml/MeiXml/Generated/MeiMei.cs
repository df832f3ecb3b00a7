// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Represents the root MEI element: its namespace declarations and version are kept as strings,
    /// and its content is split into a header and the music, both null until assigned.
    /// </summary>
    public class MeiMei :
        MeiXml
    {
        [Attributes("xmlns")] public string XmlnsAttr { get; set; }
        [Attributes("meiversion")] public string MeiversionAttr { get; set; }
        [Attributes("xmlns:xlink")] public string XmlnsXlinkAttr { get; set; }
        [Content("meiHead")] public MeiMeiHead MeiHead { get; set; }
        [Content("music")] public MeiMusic Music { get; set; }
    }
}
