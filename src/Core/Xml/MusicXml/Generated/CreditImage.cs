namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    using System;

    /// <summary>
    /// The credit-image element is used for a logo or other image that is part of the credit on the first page of the document.
    /// </summary>
    public class CreditImage : MXml
    {
        /// <summary>
        /// Gets or sets the DefaultX.
        /// </summary>
        [MusicXmlAttribute("default-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the bottom left-hand corner of the specified page. Positive x is right and negative x is left.")]
        public decimal? DefaultX { get; set; }
        /// <summary>
        /// Gets or sets the DefaultY.
        /// </summary>
        [MusicXmlAttribute("default-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the bottom left-hand corner of the specified page. Positive y is up and negative y is down.")]
        public decimal? DefaultY { get; set; }
        /// <summary>
        /// Gets or sets the Halign.
        /// </summary>
        [MusicXmlAttribute("halign")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates horizontal alignment to the left, center, or right of the image. Default is implementation-dependent.")]
        public string Halign { get; set; }
        /// <summary>
        /// Gets or sets the Height.
        /// </summary>
        [MusicXmlAttribute("height")]
        [IZ.Core.Data.Attributes.ApiDocs("Used to size and scale an image. The image should be scaled independently in X and Y if both height and width are specified. If only height is specified, the image should be scaled proportionally to fit in the specified Y dimension.")]
        public decimal? Height { get; set; }
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [MusicXmlAttribute("id")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets the RelativeX.
        /// </summary>
        [MusicXmlAttribute("relative-x")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left.")]
        public decimal? RelativeX { get; set; }
        /// <summary>
        /// Gets or sets the RelativeY.
        /// </summary>
        [MusicXmlAttribute("relative-y")]
        [IZ.Core.Data.Attributes.ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down.")]
        public decimal? RelativeY { get; set; }
        /// <summary>
        /// Gets or sets the Source.
        /// </summary>
        [MusicXmlAttribute("source")]
        [IZ.Core.Data.Attributes.ApiDocs("The URL for the image file.")]
        public string Source { get; set; }
        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        [MusicXmlAttribute("type")]
        [IZ.Core.Data.Attributes.ApiDocs("The MIME type for the image file format. Typical choices include application/postscript, image/gif, image/jpeg, image/png, and image/tiff.")]
        public string Type { get; set; }
        /// <summary>
        /// Gets or sets the Valign.
        /// </summary>
        [MusicXmlAttribute("valign")]
        [IZ.Core.Data.Attributes.ApiDocs("Indicates vertical alignment to the top, middle, or bottom of the image. The default is implementation-dependent.")]
        public string Valign { get; set; }
        /// <summary>
        /// Gets or sets the Width.
        /// </summary>
        [MusicXmlAttribute("width")]
        [IZ.Core.Data.Attributes.ApiDocs("Used to size and scale an image. The image should be scaled independently in X and Y if both height and width are specified. If only width is specified, the image should be scaled proportionally to fit in the specified X dimension.")]
        public decimal? Width { get; set; }
    }
}
