namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    /// <summary>
    /// Maps the beater element; the text names the beater and Tip, which may be null, gives its tip
    /// direction.
    /// </summary>
    public class Beater : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        /// <summary>
        /// Indicates the direction in which the tip of the beater points.
        /// </summary>
        [MusicXmlAttribute("tip")]
        [ApiDocs("Indicates the direction in which the tip of the beater points.")]
        public string Tip { get; set; }
    }
}
