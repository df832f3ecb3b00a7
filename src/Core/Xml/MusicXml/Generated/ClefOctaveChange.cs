namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;

    /// <summary>
    /// The clef-octave-change element is used for transposing clefs.
    /// </summary>
    public class ClefOctaveChange : MXml
    {
        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        [MusicXmlContent("#text")]
        public int Value { get; set; }
    }
}
