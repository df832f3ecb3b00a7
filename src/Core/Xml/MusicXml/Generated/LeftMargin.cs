using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A left margin, in tenths.
    /// </summary>
    public class LeftMargin : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
