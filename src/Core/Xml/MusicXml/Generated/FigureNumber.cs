/*
 * Holds a figure number element: its text in Value plus color, position and font attributes. It
 * serves as the FigureNumber child of Figure and has no logic, so all values are stored as given.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class FigureNumber : Veldetro.Core.Xml.MusicXml.BaseClasses.MXml
    {
        /// <summary>
        /// Kept as a string rather than a number, so the text stays exactly as written and nothing
        /// here parses or rejects it.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent("#text")]
        public string Value { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// The horizontal origin is the note's left side. With DefaultX 6 and RelativeX -1, the
        /// number sits 5 units right of it.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }

        /// <summary>
        /// Null means no override of the default vertical position, while 0 means the top staff
        /// line itself.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }

        /// <summary>
        /// A string because both CSS size words and numeric point sizes are valid, so convert it
        /// before doing arithmetic on it.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }

        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }

        /// <summary>
        /// The text refers to a placement attribute, which this class does not declare. Only
        /// DefaultY or the computed position is the base for this offset.
        /// </summary>
        [Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
    }
}
