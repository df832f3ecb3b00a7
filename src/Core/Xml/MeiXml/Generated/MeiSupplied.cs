/*
 * Models a supplied element that can hold at most one each of clef, dynam and accid, as nullable
 * single children.
 */
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiSupplied : MeiXml
    {
        [MusicXmlContent("clef")]
        public MeiClef? Clef { get; set; }

        [MusicXmlContent("dynam")]
        public MeiDynam? Dynam { get; set; }

        [MusicXmlContent("accid")]
        public MeiAccid? Accid { get; set; }
    }
}
