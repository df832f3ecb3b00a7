using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The number of a movement.
    /// </summary>
    public class MovementNumber : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
