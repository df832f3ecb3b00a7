// auto-generated

using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

#nullable enable

#pragma warning disable CS8669 // https://github.com/dotnet/csharplang/issues/6748

namespace Veldetro.Core.Xml.MusicXml.Generated {
    /// <summary>
    /// Slurs are represented in two different ways. The &lt;slur&gt; element (new in Version 2.0) represents both a list of all notes associated with a slur, and the individual slur's start and stop points.
    /// </summary>
    public class Slur : MXml, ITieSlurXml, ISlipXml, IBracketXml {
        /// <summary>
        /// Initialised with null! despite being non-nullable, so it reads null until assigned. The
        /// start, stop or continue text is not checked here.
        /// </summary>
        [MusicXmlAttribute("type"), ApiDocs("Indicates if this is the start, stop, or continuation of the slur.")]
        public string Type { get; set; } = null!;
        /// <summary>
        /// Stored alongside BezierX with no precedence logic. Both can be set at once, and choosing
        /// between them is left to whoever reads the object.
        /// </summary>
        [MusicXmlAttribute("bezier-offset"), ApiDocs("The horizontal position of an outgoing bezier point for slurs and ties with a start type, or of an incoming bezier point for slurs and ties with types of stop or continue. If both the bezier-x and bezier-offset attributes are present, the bezier-x attribute takes priority. This attribute is deprecated as of MusicXML 3.1.")]
        public decimal? BezierOffset { get; set; }
        /// <summary>
        /// Like BezierOffset, independent of BezierX2. Nothing here clears it when Type is
        /// something other than continue.
        /// </summary>
        [MusicXmlAttribute("bezier-offset2"), ApiDocs("The horizontal position of an outgoing bezier point for slurs with a continue type. Not valid for other types. If both the bezier-x2 and bezier-offset2 attributes are present, the bezier-x2 attribute takes priority. This attribute is deprecated as of MusicXML 3.1.")]
        public decimal? BezierOffset2 { get; set; }
        /// <summary>
        /// With BezierY it gives one control point. The two are separate nullable decimals, so one
        /// can be present while the other is null.
        /// </summary>
        [MusicXmlAttribute("bezier-x"), ApiDocs("The horizontal position of an outgoing bezier point for slurs and ties with a start type, or of an incoming bezier point for slurs and ties with types of stop or continue.")]
        public decimal? BezierX { get; set; }
        /// <summary>
        /// Used with BezierY2 as the second point pair. This class keeps it for any Type value, not
        /// only continue.
        /// </summary>
        [MusicXmlAttribute("bezier-x2"), ApiDocs("The horizontal position of an outgoing bezier point for slurs with a continue type. Not valid for other types.")]
        public decimal? BezierX2 { get; set; }
        [MusicXmlAttribute("bezier-y"), ApiDocs("The vertical position of an outgoing bezier point for slurs and ties with a start type, or of an incoming bezier point for slurs and ties with types of stop or continue.")]
        public decimal? BezierY { get; set; }
        [MusicXmlAttribute("bezier-y2"), ApiDocs("The vertical position of an outgoing bezier point for slurs with a continue type. Not valid for other types.")]
        public decimal? BezierY2 { get; set; }
        /// <summary>
        /// Free text with no format check.
        /// </summary>
        [MusicXmlAttribute("color"), ApiDocs("Indicates the color of an element.")]
        public string? Color { get; set; }
        /// <summary>
        /// Kept regardless of LineType; nothing here ignores it for solid lines.
        /// </summary>
        [MusicXmlAttribute("dash-length"), ApiDocs("The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? DashLength { get; set; }

        /// <summary>
        /// Absolute position, kept apart from RelativeX; no combining happens in this class.
        /// </summary>
        [MusicXmlAttribute("default-x"), ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y"), ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        /// <summary>
        /// Uniqueness is not enforced here, so two slurs may carry the same text.
        /// </summary>
        [MusicXmlAttribute("id"), ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string? Id { get; set; }
        /// <summary>
        /// A plain string. The dashed value that makes DashLength and SpaceLength apply is not
        /// checked against them here.
        /// </summary>
        [MusicXmlAttribute("line-type"), ApiDocs("Specifies if the line is solid, dashed, dotted, or wavy.")]
        public string? LineType { get; set; }
        /// <summary>
        /// Unsigned, so a negative value cannot be stored. Null and 1 are different states here, so
        /// code that pairs a start with its stop by this number has to settle how null is matched.
        /// </summary>
        [MusicXmlAttribute("number"), ApiDocs("Distinguishes multiple slurs when they overlap in MusicXML document order.")]
        public uint? Number { get; set; }
        /// <summary>
        /// Separate from Placement. Both are free strings and may be set together, since nothing
        /// here derives one from the other.
        /// </summary>
        [MusicXmlAttribute("orientation"), ApiDocs("Indicates whether slurs and ties are overhand (tips down) or underhand (tips up). This is distinct from the placement attribute used by any notation type.")]
        public string? Orientation { get; set; }
        /// <summary>
        /// A plain string, so values other than above and below are held as assigned.
        /// </summary>
        [MusicXmlAttribute("placement"), ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string? Placement { get; set; }

        /// <summary>
        /// An offset from the default, kept separate from DefaultX so each can be read on its own.
        /// </summary>
        [MusicXmlAttribute("relative-x"), ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// A nullable decimal, so 0 means no shift while null means the attribute was absent.
        /// </summary>
        [MusicXmlAttribute("relative-y"), ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        /// <summary>
        /// Independent of DashLength; one may be present without the other.
        /// </summary>
        [MusicXmlAttribute("space-length"), ApiDocs("The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? SpaceLength { get; set; }
    }
}
