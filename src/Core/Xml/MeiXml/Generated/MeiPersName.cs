// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds a persName element's analog and role attributes and its text content, all as strings
    /// that are null when absent.
    /// </summary>
    public class MeiPersName :
        MeiXml
    {
        [Attributes("analog")] public string AnalogAttr { get; set; }
        [Attributes("role")] public string RoleAttr { get; set; }
        [Content("#text")] public string TextValue { get; set; }
    }
}
