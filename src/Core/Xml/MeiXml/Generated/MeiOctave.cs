// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Describes an octave element by its staff, its start and end anchors, its displacement and
    /// its time stamps, all stored as strings, plus one optional comment child.
    /// </summary>
    public class MeiOctave :
        MeiXml
    {
        [Attributes("staff")] public string StaffAttr { get; set; }
        [Attributes("startid")] public string StartidAttr { get; set; }
        /// <summary>
        /// Start and end are given both as ids and as tstamp and tstamp2, each stored separately,
        /// so nothing here stops a start from being set without a matching end.
        /// </summary>
        [Attributes("endid")] public string EndidAttr { get; set; }
        [Attributes("dis")] public string DisAttr { get; set; }
        [Attributes("dis.place")] public string DisPlaceAttr { get; set; }
        [Attributes("tstamp")] public string TstampAttr { get; set; }
        [Attributes("tstamp2")] public string Tstamp2Attr { get; set; }
        [Content("#comment")] public MeiComment Comment { get; set; }
    }
}
