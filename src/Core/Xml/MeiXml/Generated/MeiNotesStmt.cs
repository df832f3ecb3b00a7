// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds a notesStmt element whose only mapped content is one annot child, kept as a single
    /// property that is null until set.
    /// </summary>
    public class MeiNotesStmt :
        MeiXml
    {
        [Content("annot")] public MeiAnnot Annot { get; set; }
    }
}
