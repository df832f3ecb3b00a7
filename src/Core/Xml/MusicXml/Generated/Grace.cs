/*
 * Holds a grace note's attributes only: the slash flag and three nullable decimal timing values,
 * each null until set so that an absent attribute is not mistaken for zero.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A grace note; slash marks an acciaccatura.
    /// </summary>
    public class Grace : MXml
    {
        [MusicXmlAttribute("slash")]
        public bool? Slash { get; set; }

        [MusicXmlAttribute("steal-time-previous")]
        public decimal? StealTimePrevious { get; set; }

        [MusicXmlAttribute("steal-time-following")]
        public decimal? StealTimeFollowing { get; set; }

        [MusicXmlAttribute("make-time")]
        public decimal? MakeTime { get; set; }
    }
}
