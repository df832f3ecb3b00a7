/*
 * Models the MusicXML tuplet-number element as a plain property bag. The element text becomes an
 * unsigned integer Value, and five string attributes carry color and font settings. No logic runs
 * here; each property holds whatever its setter last received.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    #region  <tuplet-number>

    public class TupletNumber : MXml
    {
        /// <summary>
        /// Value is a non-nullable uint, so it reads 0 when never set and zero cannot be told apart
        /// from absent.
        /// </summary>
        [MusicXmlContent("#text")]
        public uint Value { get; set; }

        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        [MusicXmlAttribute("font-family")]
        [ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        [MusicXmlAttribute("font-size")]
        [ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }

        [MusicXmlAttribute("font-style")]
        [ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }

        [MusicXmlAttribute("font-weight")]
        [ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }
    }
    #endregion
}
