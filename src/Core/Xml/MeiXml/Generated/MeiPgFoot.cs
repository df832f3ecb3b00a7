// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds a pgFoot element with room for one rend child only, while MeiPgHead keeps its rend
    /// children in a list.
    /// </summary>
    public class MeiPgFoot :
        MeiXml
    {
        [Content("rend")] public MeiRend Rend { get; set; }
    }
}
