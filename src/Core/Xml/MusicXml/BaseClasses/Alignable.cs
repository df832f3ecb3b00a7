namespace Veldetro.Core.Xml.MusicXml.BaseClasses
{
    using Veldetro.Core.Xml.MusicXml.Interfaces;

    using System.Xml;

    /// <summary>
    /// Represents the alignable base class.
    /// </summary>
    public abstract class Alignable : Positionable, IAlign, IPosition, ISmufl
    {
        /// <inheritdoc cref="IAlign.Dir" />
        public string Dir { get; set; }

        /// <inheritdoc cref="IAlign.Enclosure" />
        public string Enclosure { get; set; }

        /// <inheritdoc cref="IAlign.Halign" />
        public string Halign { get; set; }

        /// <inheritdoc cref="IAlign.Valign" />
        public string Valign { get; set; }

        /// <inheritdoc cref="IAlign.Justify" />
        public string Justify { get; set; }

        /// <inheritdoc cref="IAlign.LetterSpacing" />
        public string LetterSpacing { get; set; }

        /// <inheritdoc cref="IAlign.LineHeight" />
        public string LineHeight { get; set; }

        /// <inheritdoc cref="IAlign.LineThrough" />
        public ushort? LineThrough { get; set; }

        /// <inheritdoc cref="IAlign.Rotation" />
        public decimal? Rotation { get; set; }

        /// <inheritdoc cref="IAlign.Overline" />
        public ushort? Overline { get; set; }

        /// <inheritdoc cref="IAlign.Underline" />
        public ushort? Underline { get; set; }

        /// <inheritdoc cref="ISmufl.Smufl" />
        public string Smufl { get; set; }

        /// <inheritdoc cref="IAlign.XmlLang" />
        public string XmlLang { get; set; }
        /// <inheritdoc cref="IAlign.XmlSpace" />
        public string XmlSpace { get; set; }

        /// <inheritdoc cref="IPosition.Placement" />
        public string Placement { get; set; }

        /// <inheritdoc />
        protected override void LoadAttribute(XmlAttribute attribute)
        {
            // The two xml: prefixed attributes are matched by their full qualified name and stored
            // here; every other attribute goes to the Positionable base, so a prefixed name that
            // falls through is handled, or not, by that base. The name comparison is exact and
            // case-sensitive, so "XML:lang" takes the base path.
            if (attribute.Name == "xml:lang")
                XmlLang = attribute.Value;
            else if (attribute.Name == "xml:space")
                XmlSpace = attribute.Value;
            else
                base.LoadAttribute(attribute);
        }
    }
}
