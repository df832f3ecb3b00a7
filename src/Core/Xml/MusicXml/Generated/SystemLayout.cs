/*
 * Collects the system margins, the distance between systems, the distance of the top system and
 * the system dividers as four child objects. Each is a reference that stays null unless set, and
 * there are no attributes or logic.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Margins and distances of systems on a page.
    /// </summary>
    public class SystemLayout : MXml
    {
        [MusicXmlContent("system-margins")]
        public SystemMargins SystemMargins { get; set; }

        [MusicXmlContent("system-distance")]
        public SystemDistance SystemDistance { get; set; }

        [MusicXmlContent("top-system-distance")]
        public TopSystemDistance TopSystemDistance { get; set; }

        [MusicXmlContent("system-dividers")]
        public SystemDividers SystemDividers { get; set; }
    }
}
