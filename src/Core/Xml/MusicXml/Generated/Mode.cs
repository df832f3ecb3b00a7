using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The mode of a traditional key signature: major, minor, dorian, and so on.
    /// </summary>
    public class Mode : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
