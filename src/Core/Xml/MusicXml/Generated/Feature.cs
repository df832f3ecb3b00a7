/*
 * Holds a feature element's text in Value and its type attribute in Type; both are free strings
 * with no parsing or check.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Feature : Veldetro.Core.Xml.MusicXml.BaseClasses.MXml
    {
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent("#text")]
        public string Value { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("type")]
        [IZ.Core.Data.Attributes.ApiDocs("Represents the type of the feature. This type is flexible to allow for different analyses.")]
        public string Type { get; set; }
    }
}
