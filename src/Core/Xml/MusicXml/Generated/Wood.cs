namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;

    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    using Veldetro.Core.Xml.MusicXml.Interfaces;


    /// <summary>
    /// The four different types of wood percussion are described using the wood element and the smufl attribute.
    /// </summary>
    public class Wood : MXml
    {
        /// <summary>
        /// Distinguishes different SMuFL stylistic alternates.
        /// </summary>
        [MusicXmlAttribute("smufl")]
        [ApiDocs("Distinguishes different SMuFL stylistic alternates.")]
        public string Smufl { get; set; }

        /// <summary>
        /// <see cref="MusicXmlContent"/>.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        /// <summary>
        /// Creates a new instance of <see cref="Wood"/>.
        /// </summary>
        public Wood() {}
    }
}
