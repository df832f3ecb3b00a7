// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using System.Collections.Generic;
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds a MeiP element with a label attribute, an optional list child and its text content as
    /// one string property. Each of these is null until set.
    /// </summary>
    public class MeiP :
        MeiXml
    {
        [Attributes("label")] public string LabelAttr { get; set; }
        [Content("list")] public MeiList List { get; set; }
        [Content("#text")] public string TextValue { get; set; }
    }
}
