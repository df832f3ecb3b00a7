using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The left and right margins of a system.
    /// </summary>
    public class SystemMargins : MXml
    {
        [MusicXmlContent("left-margin")]
        public LeftMargin LeftMargin { get; set; }

        [MusicXmlContent("right-margin")]
        public RightMargin RightMargin { get; set; }
    }
}
