// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Stores the five attributes of a meterSig element as unparsed strings. Count and unit are not
    /// converted to numbers, so a caller building a time signature must parse both and handle null.
    /// </summary>
    public class MeiMeterSig :
        MeiXml
    {
        [Attributes("count")] public string CountAttr { get; set; }
        [Attributes("unit")] public string UnitAttr { get; set; }
        [Attributes("form")] public string FormAttr { get; set; }
        [Attributes("sym")] public string SymAttr { get; set; }
        [Attributes("rend")] public string RendAttr { get; set; }
    }
}
