// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using System.Collections.Generic;
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Groups a pubStmt element's publication children. Availability, pubPlace, date and publisher
    /// are single properties that are null until set. RespStmt is a list created empty, because
    /// that child may appear more than once.
    /// </summary>
    public class MeiPubStmt :
        MeiXml
    {
        [Content("availability")] public MeiAvailability Availability { get; set; }
        [Content("pubPlace")] public MeiPubPlace PubPlace { get; set; }
        [Content("date")] public MeiDate Date { get; set; }
        [Content("publisher")] public MeiPublisher Publisher { get; set; }
        [Content("respStmt")] public List<MeiRespStmt> RespStmt { get; set; } = new();
    }
}
