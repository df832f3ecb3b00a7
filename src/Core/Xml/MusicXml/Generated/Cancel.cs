namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;

    /// <summary>
    /// The cancel element is used to indicate cancellation of a key signature.
    /// </summary>
    public class Cancel : MXml
    {
        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        [MusicXmlContent("#text")]
        public int Value { get; set; }
        /// <summary>
        /// Gets or sets the Location.
        /// </summary>
        [MusicXmlAttribute("location")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates where the cancellation appears relative to the new key signature. It is left if not specified.")]
        public string Location { get; set; }
    }
}
