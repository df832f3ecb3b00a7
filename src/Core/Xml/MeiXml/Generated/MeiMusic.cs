// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Wraps the music element, whose only mapped content is one body child that stays null until
    /// assigned.
    /// </summary>
    public class MeiMusic :
        MeiXml
    {
        [Content("body")] public MeiBody Body { get; set; }
    }
}
