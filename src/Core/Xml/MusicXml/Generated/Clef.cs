namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    using System.Linq;

    /// <summary>
    /// Clefs are represented by a combination of sign, line, and clef-octave-change elements.
    /// </summary>
    public class Clef : MXml
    {
        /// <summary>
        /// Gets or sets the Sign.
        /// </summary>
        [MusicXmlContent("sign")]
        public Sign Sign { get; set; }
        /// <summary>
        /// Gets or sets the Line.
        /// </summary>
        [MusicXmlContent("line")]
        public Line Line { get; set; }
        /// <summary>
        /// Gets or sets the ClefOctaveChange.
        /// </summary>
        [MusicXmlContent("clef-octave-change")]
        public ClefOctaveChange ClefOctaveChange { get; set; }
        /// <summary>
        /// Gets or sets the Additional.
        /// </summary>
        [MusicXmlAttribute("additional")]
        [IZ.Core.Data.Attributes.ApiDocs("Sometimes clefs are added to the staff in non-standard line positions, either to indicate cue passages, or when there are multiple clefs present simultaneously on one staff. In this situation, the additional attribute is set to 'yes' and the line value is ignored.")]
        public bool? Additional { get; set; }
        /// <summary>
        /// Gets or sets the AfterBarline.
        /// </summary>
        [MusicXmlAttribute("after-barline")]
        [IZ.Core.Data.Attributes.ApiDocs("Sometimes clefs at the start of a measure need to appear after the barline rather than before, as for cues or for use after a repeated section. The after-barline attribute is set to 'yes' in this situation. This attribute is ignored for mid-measure clefs.")]
        public bool? AfterBarline { get; set; }
        /// <summary>
        /// Gets or sets the Color.
        /// </summary>
        [MusicXmlAttribute("color")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }
        /// <summary>
        /// Gets or sets the DefaultX.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the left-hand side of the note or the musical position within the bar. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX { get; set; }
        /// <summary>
        /// Gets or sets the DefaultY.
        /// </summary>
        [MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY { get; set; }
        /// <summary>
        /// Gets or sets the FontFamily.
        /// </summary>
        [MusicXmlAttribute("font-family")]
        [IZ.Core.Data.Attributes.ApiDocs("A comma-separated list of font names.")]
        public string FontFamily { get; set; }
        /// <summary>
        /// Gets or sets the FontSize.
        /// </summary>
        [MusicXmlAttribute("font-size")]
        [IZ.Core.Data.Attributes.ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize { get; set; }
        /// <summary>
        /// Gets or sets the FontStyle.
        /// </summary>
        [MusicXmlAttribute("font-style")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or italic style.")]
        public string FontStyle { get; set; }
        /// <summary>
        /// Gets or sets the FontWeight.
        /// </summary>
        [MusicXmlAttribute("font-weight")]
        [IZ.Core.Data.Attributes.ApiDocs("Normal or bold weight.")]
        public string FontWeight { get; set; }
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [MusicXmlAttribute("id")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets the Number.
        /// </summary>
        [MusicXmlAttribute("number")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies the staff number from top to bottom within the part. The value is 1 if not present.")]
        public uint? Number { get; set; }
        /// <summary>
        /// Gets or sets the PrintObject.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject { get; set; }
        /// <summary>
        /// Gets or sets the RelativeX.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX { get; set; }
        /// <summary>
        /// Gets or sets the RelativeY.
        /// </summary>
        [MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY { get; set; }
        /// <summary>
        /// Gets or sets the Size.
        /// </summary>
        [MusicXmlAttribute("size")]
        [IZ.Core.Data.Attributes.ApiDocs("The size attribute is used for clefs where the additional attribute is 'yes'. It is typically used to indicate cue clefs.")]
        public string Size { get; set; }
    }
}
