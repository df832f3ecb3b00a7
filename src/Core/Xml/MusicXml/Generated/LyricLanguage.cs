using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// The language of lyrics, for a lyric number and name.
    /// </summary>
    public class LyricLanguage : MXml
    {
        [MusicXmlAttribute("number")]
        public string Number { get; set; }

        [MusicXmlAttribute("name")]
        public string Name { get; set; }

        [MusicXmlAttribute("xml:lang")]
        public string XmlLang { get; set; }
    }
}
