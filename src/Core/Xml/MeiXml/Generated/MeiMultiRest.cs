// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Keeps the n and num attributes of a multiRest element as strings. Num is not parsed, so the
    /// caller must convert the rest count itself.
    /// </summary>
    public class MeiMultiRest :
        MeiXml
    {
        [Attributes("n")] public string NAttr { get; set; }
        [Attributes("num")] public string NumAttr { get; set; }
    }
}
