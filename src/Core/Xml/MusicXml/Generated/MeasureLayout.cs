using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The horizontal distance before a measure.
    /// </summary>
    public class MeasureLayout : MXml
    {
        [MusicXmlContent("measure-distance")]
        public MeasureDistance MeasureDistance { get; set; }
    }
}
