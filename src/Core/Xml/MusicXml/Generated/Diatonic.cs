using Veldetro.Core.Xml.MusicXml.BaseClasses;
using Veldetro.Core.Xml.MusicXml.Generated;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Diatonic represents the number of pitch steps needed to go from written to sounding pitch.
    /// </summary>
    public class Diatonic : MXml
    {
        /// <summary>
        /// Holds the element's text content as a signed step count; an int defaults to 0 when no
        /// text has been assigned.
        /// </summary>
        [MusicXmlContent(new string[] { "#text" })]
        /// <summary>
        /// Diatonic represents the number of pitch steps needed to go from written to sounding pitch.
        /// </summary>
        public int Value { get; set; }
        #region Master-Logic-Methods
        #endregion Master-Logic-Methods
    }
}
