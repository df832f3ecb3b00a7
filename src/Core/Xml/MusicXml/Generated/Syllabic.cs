using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Where a lyric syllable sits in its word: single, begin, middle or end.
    /// </summary>
    public class Syllabic : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }
    }
}
