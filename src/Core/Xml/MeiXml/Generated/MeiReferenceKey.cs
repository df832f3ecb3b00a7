// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds a referenceKey element's language and primary attributes and its text. Primary stays a
    /// string, so any true/false reading of it is left to the caller.
    /// </summary>
    public class MeiReferenceKey :
        MeiXml
    {
        [Attributes("language")] public string LanguageAttr { get; set; }
        [Attributes("primary")] public string PrimaryAttr { get; set; }
        [Content("#text")] public string TextValue { get; set; }
    }
}
