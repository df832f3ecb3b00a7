/*
 * Models a tuplet notation with optional tuplet-actual and tuplet-normal children, which share the
 * ITupletActualNormalXml shape, and attributes for start or stop, numbering, bracket, display and
 * position. The children stay null until set, so a tuplet that shows no ratio needs neither. Type
 * marks which end of the tuplet this object stands for.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Tuplet : MXml
    {
        /// <summary>
        /// Null when the child is absent, and nothing checks that the actual and normal parts are
        /// set together.
        /// </summary>
        [MusicXmlContent("tuplet-actual")]
        public TupletActual TupletActual { get; set; }
        [MusicXmlContent("tuplet-normal")]
        public TupletNormal TupletNormal { get; set; }
        /// <summary>
        /// A plain string, so values other than start and stop are accepted, and no pairing of a
        /// start with its stop is enforced here.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("Indicates if this is the start or stop of the tuplet.")]
        public string Type { get; set; }
        
        /// <summary>
        /// Null leaves the bracket choice to the renderer, which is distinct from an explicit
        /// false.
        /// </summary>
        [MusicXmlAttribute("bracket")]
        [ApiDocs("Indicates the presence of a bracket. If unspecified, the result is implementation-dependent.")]
        public bool? Bracket { get; set; }
        
        /// <summary>
        /// Null means the attribute is absent, and a decimal keeps fractional offsets exact.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }
        
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        
        /// <summary>
        /// This class does not check that the id is unique across the document.
        /// </summary>
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        
        /// <summary>
        /// Free text, where null stands for the documented straight shape.
        /// </summary>
        [MusicXmlAttribute("line-shape")]
        [ApiDocs("Used to specify whether the bracket is straight or in the older curved or slurred style. It is straight if not specified.")]
        public string LineShape { get; set; }
        
        /// <summary>
        /// Unsigned, so negative values cannot be stored. For example, two nested tuplets might use
        /// 1 for the outer and 2 for the inner, so that each start is matched with its stop.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Distinguishes nested tuplets.")]
        public uint? Number { get; set; }
        
        [MusicXmlAttribute("placement")]
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }
        
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }
        
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        
        /// <summary>
        /// Both display settings are strings, so any value is kept, and null stands for the
        /// documented defaults: actual for the number and none for the type.
        /// </summary>
        [MusicXmlAttribute("show-number")]
        [ApiDocs("Used to display either the number of actual notes, the number of both actual and normal notes, or neither. It is actual if not specified.")]
        public string ShowNumber { get; set; }
        
        [MusicXmlAttribute("show-type")]
        [ApiDocs("Used to display either the actual type, both the actual and normal types, or neither. It is none if not specified.")]
        public string ShowType { get; set; }
    }
}
