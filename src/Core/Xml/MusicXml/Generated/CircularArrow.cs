namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;

    /// <summary>
    /// The circular-arrow element represents a circular arrow.
    /// </summary>
    public class CircularArrow : MXml
    {
        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
