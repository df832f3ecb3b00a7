// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Keeps the seven attributes of a pedal element as strings, with no children and no parsing.
    /// </summary>
    public class MeiPedal :
        MeiXml
    {
        [Attributes("staff")] public string StaffAttr { get; set; }
        [Attributes("tstamp")] public string TstampAttr { get; set; }
        /// <summary>
        /// Dir is kept as raw text, so the caller must match its value itself. Form and type are
        /// likewise not checked against each other.
        /// </summary>
        [Attributes("dir")] public string DirAttr { get; set; }
        [Attributes("vgrp")] public string VgrpAttr { get; set; }
        [Attributes("form")] public string FormAttr { get; set; }
        [Attributes("type")] public string TypeAttr { get; set; }
        [Attributes("startid")] public string StartidAttr { get; set; }
    }
}
