using Veldetro.Core.Xml.MusicXml.BaseClasses;
using Veldetro.Core.Xml.MusicXml.Generated;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Valid values are A, B, C, D, E, F, and G.
    /// </summary>
    public class DisplayStep : MXml
    {
        /// <summary>
        /// Text content kept as a raw string; the A to G range is documented but not checked here.
        /// </summary>
        [MusicXmlContent(new string[] { "#text" })]
        /// <summary>
        /// Valid values are A, B, C, D, E, F, and G.
        /// </summary>
        public string Value { get; set; }
        #region Master-Logic-Methods
        #endregion Master-Logic-Methods
    }
}
