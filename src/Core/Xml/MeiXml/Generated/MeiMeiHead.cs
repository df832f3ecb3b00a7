// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Groups the header children of an MEI document as six single-valued properties with no
    /// attributes. Each stays null until set, so code reading a partly filled header must check
    /// every one before use.
    /// </summary>
    public class MeiMeiHead :
        MeiXml
    {
        [Content("fileDesc")] public MeiFileDesc FileDesc { get; set; }
        [Content("encodingDesc")] public MeiEncodingDesc EncodingDesc { get; set; }
        [Content("workList")] public MeiWorkList WorkList { get; set; }
        [Content("extMeta")] public MeiExtMeta ExtMeta { get; set; }
        [Content("revisionDesc")] public MeiRevisionDesc RevisionDesc { get; set; }
        [Content("workDesc")] public MeiWorkDesc WorkDesc { get; set; }
    }
}
