using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The horizontal distance from the previous measure, in tenths.
    /// </summary>
    public class MeasureDistance : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }
    }
}
