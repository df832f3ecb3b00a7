using Veldetro.Core.Xml.MusicXml.BaseClasses;
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.Generated;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A direction is a musical indication that is not necessarily attached to a specific note. Two or more may be combined to indicate words followed by the start of a dashed line, the end of a wedge followed by dynamics, etc.
    /// </summary>
    public class Direction : MXml
    {
        /// <summary>
        /// Every direction-type child goes into this list in document order, so a direction that
        /// combines words with a following dashed line keeps both entries in sequence. The list
        /// starts empty rather than null.
        /// </summary>
        [MusicXmlContent(new string[] { "direction-type" })]
        public List<DirectionType> DirectionType { get; set; } = new List<DirectionType>();
        /// <summary>
        /// Single optional child; null leaves the offset element unset.
        /// </summary>
        [MusicXmlContent(new string[] { "offset" })]
        public Offset Offset { get; set; }
        /// <summary>
        /// Single optional child; null leaves the footnote unset.
        /// </summary>
        [MusicXmlContent(new string[] { "footnote" })]
        public Footnote Footnote { get; set; }
        /// <summary>
        /// Single optional child; null leaves the level unset.
        /// </summary>
        [MusicXmlContent(new string[] { "level" })]
        public Level Level { get; set; }
        /// <summary>
        /// Single optional child naming the voice this direction applies to.
        /// </summary>
        [MusicXmlContent(new string[] { "voice" })]
        public Voice Voice { get; set; }
        /// <summary>
        /// Single optional child naming the staff this direction applies to.
        /// </summary>
        [MusicXmlContent(new string[] { "staff" })]
        public Staff Staff { get; set; }
        /// <summary>
        /// Single optional child carrying playback data for this direction.
        /// </summary>
        [MusicXmlContent(new string[] { "sound" })]
        public Sound Sound { get; set; }
        /// <summary>
        /// Single optional child; null leaves listening unset.
        /// </summary>
        [MusicXmlContent(new string[] { "listening" })]
        public Listening Listening { get; set; }
        /// <summary>
        /// Changes the default-x position of a direction. It indicates that the left-hand side of the direction is aligned with the left-hand side of the time signature. If no time signature is present, the direction is aligned with the left-hand side of the first music notational element in the measure. If a default-x, justify, or halign attribute is present, it overrides this attribute.
        /// </summary>
        [MusicXmlAttribute(new string[] { "directive" })]
        [ApiDocs(@"Changes the default-x position of a direction. It indicates that the left-hand side of the direction is aligned with the left-hand side of the time signature. If no time signature is present, the direction is aligned with the left-hand side of the first music notational element in the measure. If a default-x, justify, or halign attribute is present, it overrides this attribute.")]
        public bool? Directive { get; set; }
        /// <summary>
        /// Specifies an ID that is unique to the entire document.
        /// </summary>
        [MusicXmlAttribute(new string[] { "id" })]
        [ApiDocs(@"Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        /// <summary>
        /// Indicates whether something is above or below another element, such as a note or a notation.
        /// </summary>
        [MusicXmlAttribute(new string[] { "placement" })]
        [ApiDocs(@"Indicates whether something is above or below another element, such as a note or a notation.")]
        public string Placement { get; set; }
        /// <summary>
        /// Distinguishes elements that are associated with a system rather than the particular part where the element appears.
        /// </summary>
        [MusicXmlAttribute(new string[] { "system" })]
        [ApiDocs(@"Distinguishes elements that are associated with a system rather than the particular part where the element appears.")]
        public string System { get; set; }
        /// <summary>
        /// Nullable, so an absent relative-x stays distinct from an explicit zero.
        /// </summary>
        [MusicXmlAttribute(new string[] { "relative-x" })]
        public float? RelativeX { get; set; }
        /// <summary>
        /// Nullable, so an absent relative-y stays distinct from an explicit zero.
        /// </summary>
        [MusicXmlAttribute(new string[] { "relative-y" })]
        public float? RelativeY { get; set; }
        /// <summary>
        /// Nullable, so an absent print-object stays distinct from an explicit false.
        /// </summary>
        [MusicXmlAttribute(new string[] { "print-object" })]
        public bool? PrintObject { get; set; }
        #region Master-Logic-Methods
        #endregion Master-Logic-Methods
    }
}
