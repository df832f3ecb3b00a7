using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A tuplet ratio: actual notes played in the time of normal notes.
    /// </summary>
    public class TimeModification : MXml
    {
        [MusicXmlContent("actual-notes")]
        public ActualNotes ActualNotes { get; set; }

        [MusicXmlContent("normal-notes")]
        public NormalNotes NormalNotes { get; set; }

        [MusicXmlContent("normal-type")]
        public NormalType NormalType { get; set; }

        [MusicXmlContent("normal-dot")]
        public List<NormalDot> NormalDot { get; set; } = new List<NormalDot>();
    }
}
