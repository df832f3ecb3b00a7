namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;

    /// <summary>
    /// The chromatic element represents the number of chromatic steps in chromatic transposition, needed to calculate transposition intervals.
    /// </summary>
    public class Chromatic : MXml
    {
        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
