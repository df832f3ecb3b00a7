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
    /// The &lt;slide&gt; element describes piano and wind slides, indicated with a supports attribute of "yes." Support is also available for harp, guitar, and other fretted instrument slides.
    /// </summary>
    public class Slide : MXml, ISlipXml, IBracketXml {
        /// <summary>
        /// The type is non-nullable but initialised with null!, so the property is null after
        /// construction until a value is assigned. Reading it earlier gives null despite the
        /// declared type.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; } = null!;
        /// <summary>
        /// Uses the same null! pattern as Value. The start or stop text is a plain string and is
        /// not checked against a fixed set here.
        /// </summary>
        [MusicXmlAttribute("type"), ApiDocs("Indicates if this is the start or stop of the slide.")]
        public string Type { get; set; } = null!;
        /// <summary>
        /// Null when absent, because the documented no is not filled in. A test such as Accelerate
        /// == true covers both the false case and the unset case.
        /// </summary>
        [MusicXmlAttribute("accelerate"), ApiDocs("Does the bend accelerate during playback? Default is 'no'.")]
        public bool? Accelerate { get; set; }
        /// <summary>
        /// A decimal, so a fractional element count can be stored. An unset value stays null rather
        /// than 4.
        /// </summary>
        [MusicXmlAttribute("beats"), ApiDocs("The number of discrete elements (like MIDI pitch bends) used to represent a continuous bend or slide. Default is 4.")]
        public decimal? Beats { get; set; }
        [MusicXmlAttribute("color"), ApiDocs("Indicates the color of an element.")]
        public string? Color { get; set; }
        /// <summary>
        /// This class keeps it whatever LineType holds; it is not cleared or ignored for non-dashed
        /// lines.
        /// </summary>
        [MusicXmlAttribute("dash-length"), ApiDocs("The length of dashes in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? DashLength { get; set; }

        [MusicXmlAttribute("default-x"), ApiDocs(@"Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y"), ApiDocs(@"Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        /// <summary>
        /// Together with LastBeat it gives a start and end percentage, but nothing orders them.
        /// FirstBeat 80 with LastBeat 20 is held as given, and null stands for 25 only if a reader
        /// applies that default.
        /// </summary>
        [MusicXmlAttribute("first-beat"), ApiDocs("The percentage of the duration for starting a bend. Default is 25.")]
        public decimal? FirstBeat { get; set; }
        [MusicXmlAttribute("font-family"), ApiDocs("A comma-separated list of font names.")]
        public string? FontFamily { get; set; }
        /// <summary>
        /// Both a point size like 10.5 and a CSS name fit in this string, so callers that need a
        /// number parse it themselves.
        /// </summary>
        [MusicXmlAttribute("font-size"), ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string? FontSize { get; set; }
        [MusicXmlAttribute("font-style"), ApiDocs("Normal or italic style.")]
        public string? FontStyle { get; set; }
        [MusicXmlAttribute("font-weight"), ApiDocs("Normal or bold weight.")]
        public string? FontWeight { get; set; }
        /// <summary>
        /// Uniqueness across the document is not checked by this class, so duplicate values are
        /// held as given.
        /// </summary>
        [MusicXmlAttribute("id"), ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string? Id { get; set; }
        [MusicXmlAttribute("last-beat"), ApiDocs("The percentage of the duration for ending a bend. Default is 75.")]
        public decimal? LastBeat { get; set; }
        /// <summary>
        /// A plain string, so the solid, dashed, dotted or wavy choice is not validated here.
        /// DashLength and SpaceLength stay set whatever it holds.
        /// </summary>
        [MusicXmlAttribute("line-type"), ApiDocs("Specifies if the line is solid, dashed, dotted, or wavy.")]
        public string? LineType { get; set; }
        /// <summary>
        /// Unsigned, so a negative number cannot be held, while 0 can. Null is left in place of the
        /// documented 1, so a reader matching starts to stops by number has to decide how null
        /// compares with 1.
        /// </summary>
        [MusicXmlAttribute("number"), ApiDocs("Distinguishes multiple slides when they overlap in MusicXML document order. The default value is 1.")]
        public uint? Number { get; set; }

        /// <summary>
        /// Held separately from DefaultX. This class does not add a default and a relative offset
        /// together.
        /// </summary>
        [MusicXmlAttribute("relative-x"), ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y"), ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        /// <summary>
        /// Paired with DashLength for dashed lines. Both are independent nullable decimals, so one
        /// may be set without the other.
        /// </summary>
        [MusicXmlAttribute("space-length"), ApiDocs("The length of spaces in a dashed line. Ignored if the corresponding line-type attribute is not dashed.")]
        public decimal? SpaceLength { get; set; }
    }
}
