/*
 * Represents a dashed-line span marker. Type says whether this occurrence starts, continues or
 * stops the dashes, and Number pairs a start with its stop when spans overlap. Dash and gap
 * lengths and measure- and staff-relative position attributes complete the element, each mapped to
 * the XML attribute named in its MusicXmlAttribute marker. Nullable numbers let unset values stay
 * null rather than zero.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;


namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// This type declares no text content property, so the dashes are described only by attributes.
    /// </summary>
    public class Dashes : MXml
    {
        
        
        //==================================== Attributes ===================================
        [MusicXmlAttribute("type")]
        [ApiDocs("Indicates if this is the start, stop, or continuation of the dashes.")]
        public string Type { get; set; }
        
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        
        /// <summary>
        /// Together with SpaceLength this sets the dash pattern; for example, 5 and 3 give an
        /// 8-unit repeat of dash then gap.
        /// </summary>
        [MusicXmlAttribute("dash-length")]
        [ApiDocs("The length of dashes in a dashed line.")]
        public decimal? DashLength { get; set; }
        
        /// <summary>
        /// Measure-based: DefaultX 20 plus RelativeX -4 puts the point 16 units right of the
        /// measure's start.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        
        /// <summary>
        /// Unsigned, so it cannot be negative. Start and stop markers that share a Number belong to
        /// one span, so two overlapping spans use 1 and 2.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Distinguishes multiple dashes when they overlap in MusicXML document order.")]
        public uint? Number { get; set; }
        
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        
        /// <summary>
        /// Gap length between dashes; the nullable type keeps an unset value distinct from a zero
        /// gap.
        /// </summary>
        [MusicXmlAttribute("space-length")]
        [ApiDocs("The length of spaces in a dashed line.")]
        public decimal? SpaceLength { get; set; }
    }
}
