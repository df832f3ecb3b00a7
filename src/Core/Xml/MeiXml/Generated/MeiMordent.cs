// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds the eight attributes of a mordent element as strings, with no child content and no
    /// parsing of any value.
    /// </summary>
    public class MeiMordent :
        MeiXml
    {
        [Attributes("tstamp")] public string TstampAttr { get; set; }
        [Attributes("staff")] public string StaffAttr { get; set; }
        /// <summary>
        /// Startid and tstamp are separate properties, so an instance may carry either anchor, both
        /// or neither, and nothing here requires one of them.
        /// </summary>
        [Attributes("startid")] public string StartidAttr { get; set; }
        [Attributes("place")] public string PlaceAttr { get; set; }
        [Attributes("form")] public string FormAttr { get; set; }
        [Attributes("accidupper")] public string AccidupperAttr { get; set; }
        [Attributes("accidlower")] public string AccidlowerAttr { get; set; }
        [Attributes("long")] public string LongAttr { get; set; }
    }
}
