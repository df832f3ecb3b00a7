/*
 * Models a MusicXML harmony element as a data-only MXml subclass. Child elements become typed
 * properties tagged with MusicXmlContent and the element name. XML attributes become string,
 * decimal? or bool? properties tagged with MusicXmlAttribute and ApiDocs text. No logic runs here,
 * so whatever reads or writes the XML must fill and use these values. Only degree may repeat,
 * which is why it alone is a list; every other child holds at most one instance and stays null
 * until assigned.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public  class Harmony : MXml
    {
       
        /// <summary>
        /// Child element properties have no initializer, so a Harmony built in code starts with
        /// Root, Numeral, Function and the rest all null. Callers must null-check them before
        /// reading nested values.
        /// </summary>
        [MusicXmlContent("root")]
        public Root Root { get; set; }
        
        [MusicXmlContent("numeral")]
        public Numeral Numeral { get; set; }
        
        [MusicXmlContent("function")]
        public Function Function { get; set; }
        
        [MusicXmlContent("kind")]
        public Kind Kind { get; set; }
        
        [MusicXmlContent("inversion")]
        public Inversion Inversion { get; set; }
        
        [MusicXmlContent("bass")]
        public Bass Bass { get; set; }
        
        /// <summary>
        /// Starts as an empty list, so code can add or enumerate degrees on a new instance without
        /// a null check. The setter is public, though, so assigning null replaces the list and that
        /// guarantee is lost.
        /// </summary>
        [MusicXmlContent("degree")]
        public List<Degree> Degree { get; set; } = new List<Degree>();
        
        [MusicXmlContent("frame")]
        public Frame Frame { get; set; }
        
        /// <summary>
        /// Offset is a child element object, separate from the default-x and relative-x attributes
        /// below, so both kinds of horizontal adjustment can be set on one instance at once.
        /// </summary>
        [MusicXmlContent("offset")]
        public Offset Offset { get; set; }
        
        [MusicXmlContent("footnote")]
        public Footnote Footnote { get; set; }
        
        [MusicXmlContent("level")]
        public Level Level { get; set; }
        
        [MusicXmlContent("staff")]
        public Staff Staff { get; set; }
        
        /// <summary>
        /// Kept as a raw string with no enumeration or validation. Any text set here is held as
        /// given, and null means no value.
        /// </summary>
        [MusicXmlAttribute("arrangement")]
        [ApiDocs("Specifies how multiple harmony-chords are arranged relative to each other. Harmony-chords with vertical arrangement are separated by horizontal lines. Harmony-chords with diagonal or horizontal arrangement are separated by diagonal lines or slashes.")]
        
        public string Arrangement { get; set; }
        
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        
        public string Color { get; set; }
        
        /// <summary>
        /// Nullable decimal, so a missing value (null) is told apart from an explicit 0, which is a
        /// real position at the origin.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        
        public decimal? DefaultX { get; set; }
        
        [MusicXmlAttribute("default-y")]
        [ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        
        public decimal? DefaultY { get; set; }
        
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
        
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        
        public string Id { get; set; }
        
        [MusicXmlAttribute("placement")]
        [ApiDocs("Indicates whether something is above or below another element, such as a note or a notation.")]
        
        public string Placement { get; set; }
        
        /// <summary>
        /// bool? has three states: null for not given, true and false. Code reading it must decide
        /// how to treat null itself.
        /// </summary>
        [MusicXmlAttribute("print-frame")]
        [ApiDocs("Specifies the printing of a frame or fretboard diagram.")]
        
        public bool? PrintFrame { get; set; }
        
        /// <summary>
        /// No default is assigned, so PrintObject stays null rather than true on a new instance,
        /// even though the documented meaning of an absent value is yes. Treat null as yes when
        /// deciding whether to print.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        [ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        
        public bool? PrintObject { get; set; }
        
        [MusicXmlAttribute("relative-x")]
        [ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        
        public decimal? RelativeX { get; set; }
        
        [MusicXmlAttribute("relative-y")]
        [ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        
        public decimal? RelativeY { get; set; }
        
        /// <summary>
        /// Inside Harmony an unqualified System binds to this string property rather than to the
        /// namespace. Any code added to the class that needs types from the System namespace must
        /// write global::System.
        /// </summary>
        [MusicXmlAttribute("system")]
        [ApiDocs("Distinguishes elements that are associated with a system rather than the particular part where the element appears.")]
        
        public string System { get; set; }
        
        /// <summary>
        /// A free-form string like Arrangement; nothing here limits it to the explicit, implied or
        /// alternate values the docs describe.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("If there are alternate harmonies possible, this can be specified using multiple &lt;harmony&gt; elements differentiated by type. Explicit harmonies have all note present in the music; implied have some notes missing but implied; alternate represents alternate analyses.")]
        
        public string Type { get; set; }
    }
}
