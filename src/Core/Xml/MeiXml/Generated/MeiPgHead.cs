// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using System.Collections.Generic;
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds a pgHead element whose rend children are gathered in a list, created empty so it can
    /// be looped over without a null check.
    /// </summary>
    public class MeiPgHead :
        MeiXml
    {
        [Content("rend")] public List<MeiRend> Rend { get; set; } = new();
    }
}
