using Veldetro.Core.Xml.MusicXml.BaseClasses;
using Veldetro.Core.Xml.MusicXml.Generated;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The distance element is used to specify certain distances in the score that are used by the notation program for layout purposes. The type attribute indicates what type of distance is being specified.
    /// </summary>
    public class Distance : MXml
    {
        /// <summary>
        /// The distance in decimal form. Its meaning depends entirely on Type, so the same number
        /// can describe different layout gaps. It reads 0 when unset.
        /// </summary>
        [MusicXmlContent(new string[] { "#text" })]
        public decimal Value { get; set; }
        /// <summary>
        /// The type of distance being defined.
        /// </summary>
        [MusicXmlAttribute(new string[] { "type" })]
        [ApiDocs(@"The type of distance being defined.")]
        public string Type { get; set; }
        #region Master-Logic-Methods
        #endregion Master-Logic-Methods
    }
}
