/*
 * Holds the text shown inside a notehead as a sequence of display-text and accidental-text items.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Text shown inside a notehead.
    /// </summary>
    public class NoteheadText : MXml
    {
        /// <summary>
        /// Typed as the shared base so that either element kind fits in one list; check each item's
        /// runtime type when reading.
        /// </summary>
        [MusicXmlContent(new string[] { "display-text", "accidental-text" })]
        public List<MXml> Children { get; set; } = new List<MXml>();
    }
}
