/*
 * Models a source holding up to one each of titleStmt, pubStmt, langUsage and notesStmt, each a
 * nullable single child rather than a list.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiSource : MeiXml
    {
        [MusicXmlContent("titleStmt")]
        public MeiTitleStmt? TitleStmt { get; set; }

        [MusicXmlContent("pubStmt")]
        public MeiPubStmt? PubStmt { get; set; }

        [MusicXmlContent("langUsage")]
        public MeiLangUsage? LangUsage { get; set; }

        [MusicXmlContent("notesStmt")]
        public MeiNotesStmt? NotesStmt { get; set; }
    }
}
