/*
 * Models the MusicXML tuplet-type element. The text content stays a string Value, and five string
 * attributes carry color and font settings. The class only stores values and checks none of them.
 */
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    #region  <tuplet-type>

    public class TupletType : MXml
    {
        /// <summary>
        /// Unlike the tuplet-number counterpart, this Value is a string, so any text is accepted
        /// and an unset Value is null rather than zero.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }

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
