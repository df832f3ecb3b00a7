/*
 * Holds a font description and a color as five plain string properties, with no parsing or checks,
 * so whatever text is assigned is kept as it is and exposed through the IFont and IColor
 * interfaces.
 */
namespace Veldetro.Core.Xml.MusicXml.BaseClasses
{
    using Veldetro.Core.Xml.MusicXml.Interfaces;


    /// <summary>
    /// Represents the Font Element
    /// </summary>
    public class Font : MXml, IFont, IColor
    {
        /// <inheritdoc cref="IColor.Color" />
        public string Color
        {
            get;
            set;
        }

        /// <inheritdoc cref="IFont.FontFamily" />
        public string FontFamily
        {
            get;
            set;
        }

        /// <inheritdoc cref="IFont.FontSize" />
        public string FontSize
        {
            // Stored as text rather than a number, so a named size and a numeric size are both
            // kept unchanged.
            get;
            set;
        }

        /// <inheritdoc cref="IFont.FontStyle" />
        public string FontStyle
        {
            get;
            set;
        }

        /// <inheritdoc cref="IFont.FontWeight" />
        public string FontWeight
        {
            get;
            set;
        }
    }
}
