namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;

    /// <summary>
    /// The capo element indicates at which fret the capo should be placed on the fretboard.
    /// </summary>
    public class Capo : MXml
    {
        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        [MusicXmlContent("#text")]
        public uint Value { get; set; }
    }
}
