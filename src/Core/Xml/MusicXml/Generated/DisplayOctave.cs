using Veldetro.Core.Xml.MusicXml.BaseClasses;
using Veldetro.Core.Xml.MusicXml.Generated;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Valid values are from 0 to 9.
    /// </summary>
    public class DisplayOctave : MXml
    {
        /// <summary>
        /// Text content as an int; when unset it reads 0, which is itself a valid octave, so unset
        /// and zero cannot be told apart.
        /// </summary>
        [MusicXmlContent(new string[] { "#text" })]
        /// <summary>
        /// Valid values are from 0 to 9.
        /// </summary>
        public int Value { get; set; }
        #region Master-Logic-Methods
        #endregion Master-Logic-Methods
    }
}
