// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Carries the seven attributes of a mensur element as independent strings, with no child
    /// content and no checks between them. An absent value stays null, and any text, numeric or
    /// not, is kept exactly as given.
    /// </summary>
    public class MeiMensur :
        MeiXml
    {
        [Attributes("prolatio")] public string ProlatioAttr { get; set; }
        [Attributes("tempus")] public string TempusAttr { get; set; }
        [Attributes("sign")] public string SignAttr { get; set; }
        [Attributes("slash")] public string SlashAttr { get; set; }
        [Attributes("dot")] public string DotAttr { get; set; }
        [Attributes("numbase")] public string NumbaseAttr { get; set; }
        [Attributes("orient")] public string OrientAttr { get; set; }
    }
}
