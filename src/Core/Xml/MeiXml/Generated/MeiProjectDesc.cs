// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using System.Collections.Generic;
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds a projectDesc element as a list of MeiP children, which starts empty rather than null.
    /// </summary>
    public class MeiProjectDesc :
        MeiXml
    {
        [Content("p")] public List<MeiP> P { get; set; } = new();
    }
}
