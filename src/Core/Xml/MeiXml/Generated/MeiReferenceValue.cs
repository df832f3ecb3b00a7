// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds a referenceValue element, whose only mapped content is its text as one string.
    /// </summary>
    public class MeiReferenceValue :
        MeiXml
    {
        [Content("#text")] public string TextValue { get; set; }
    }
}
