using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The title of a movement, not including its number.
    /// </summary>
    public class MovementTitle : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
