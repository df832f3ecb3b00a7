// auto-generated

using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

#nullable enable

#pragma warning disable CS8669 // https://github.com/dotnet/csharplang/issues/6748

namespace Veldetro.Core.Xml.MusicXml.Generated {
    /// <summary>
    /// The &lt;smear&gt; element represents portamento, glissando, and scoop symbols, indicated with a supports attribute of "yes."
    /// </summary>
    public class Smear : MXml {
        /// <summary>
        /// Held as the given text with no check on colour format, and null when absent.
        /// </summary>
        [MusicXmlAttribute("color"), ApiDocs("Indicates the color of an element.")]
        public string? Color { get; set; }

        /// <summary>
        /// Absolute horizontal position, held separately from RelativeX. The class does not combine
        /// the two, so callers read both.
        /// </summary>
        [MusicXmlAttribute("default-x"), ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// A nullable decimal, so 0 is a real origin value and is distinct from an absent
        /// attribute, which is null.
        /// </summary>
        [MusicXmlAttribute("default-y"), ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        /// <summary>
        /// Kept as one string; the comma-separated list is not split into separate font names here.
        /// </summary>
        [MusicXmlAttribute("font-family"), ApiDocs("A comma-separated list of font names.")]
        public string? FontFamily { get; set; }
        /// <summary>
        /// A string, so a size such as 10.5 and a CSS name both fit. A numeric size must be parsed
        /// by the caller.
        /// </summary>
        [MusicXmlAttribute("font-size"), ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string? FontSize { get; set; }
        /// <summary>
        /// Free text, so values other than normal or italic are kept as assigned.
        /// </summary>
        [MusicXmlAttribute("font-style"), ApiDocs("Normal or italic style.")]
        public string? FontStyle { get; set; }
        /// <summary>
        /// Free text; normal or bold is not enforced here.
        /// </summary>
        [MusicXmlAttribute("font-weight"), ApiDocs("Normal or bold weight.")]
        public string? FontWeight { get; set; }
        /// <summary>
        /// Free text; above and below are not validated by this class, and null means no placement
        /// was given.
        /// </summary>
        [MusicXmlAttribute("placement"), ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        public string? Placement { get; set; }

        /// <summary>
        /// Only stored here; adding it to DefaultX or to a computed default is not done in this
        /// class.
        /// </summary>
        [MusicXmlAttribute("relative-x"), ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// Null when absent, so a reader can tell a missing shift from an explicit shift of 0.
        /// </summary>
        [MusicXmlAttribute("relative-y"), ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
    }
}
