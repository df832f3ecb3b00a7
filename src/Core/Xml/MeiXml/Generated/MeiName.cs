// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds the role attribute of a name element and its text content, with the #text mapping
    /// giving the character data as one string.
    /// </summary>
    public class MeiName :
        MeiXml
    {
        [Attributes("role")] public string RoleAttr { get; set; }
        [Content("#text")] public string TextValue { get; set; }
    }
}
