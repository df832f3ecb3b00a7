using Veldetro.Core.Xml.MusicXml.BaseClasses;
using Veldetro.Core.Xml.MusicXml.Generated;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The divisions element indicates the number of divisions per quarter note used to indicate the duration of each note.
    /// </summary>
    public class Divisions : MXml
    {
        /// <summary>
        /// Divisions per quarter note. For example, with 4 a quarter note lasts 4 and an eighth
        /// note lasts 2.
        /// </summary>
        [MusicXmlContent(new string[] { "#text" })]
        public decimal Value { get; set; }
        #region Master-Logic-Methods
        #endregion Master-Logic-Methods
    }
}
