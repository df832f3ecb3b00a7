using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The distance between the staves of a system, in tenths.
    /// </summary>
    public class StaffDistance : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

        public const string ELEM = @"staff-distance";
    }
}
