/*
 * Gathers the four position attributes default-x, default-y, relative-x and relative-y into one
 * abstract base, each as a nullable decimal.
 */
namespace Veldetro.Core.Xml.MusicXml.BaseClasses
{
    public abstract class Positionable : MXml
    {
        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }
    }
}
