// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds a publisher element's analog attribute and its text content as two strings, each null
    /// when absent.
    /// </summary>
    public class MeiPublisher :
        MeiXml
    {
        [Attributes("analog")] public string AnalogAttr { get; set; }
        [Content("#text")] public string TextValue { get; set; }
    }
}
