// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using System.Collections.Generic;
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Represents one MEI note as thirty-one string attributes plus four kinds of child content,
    /// with no parsing or validation of its own. Paired attributes such as dur and dur.ges, oct and
    /// oct.ges, or accid and accid.ges are separate properties. A caller that wants the sounding
    /// value must therefore choose between them and fall back when one is null. The single children
    /// accid and supplied stay null until set, while verse and artic start as empty lists.
    /// </summary>
    public class MeiNote :
        MeiXml
    {
        [Attributes("type")] public string TypeAttr { get; set; }
        [Attributes("dur")] public string DurAttr { get; set; }
        [Attributes("oct")] public string OctAttr { get; set; }
        [Attributes("pname")] public string PnameAttr { get; set; }
        [Attributes("accid.ges")] public string AccidGesAttr { get; set; }
        [Attributes("dots")] public string DotsAttr { get; set; }
        [Attributes("stem.dir")] public string StemDirAttr { get; set; }
        /// <summary>
        /// The accid attribute and the Accid child property below can both hold a value, because
        /// they are bound to different kinds of XML node under the same name.
        /// </summary>
        [Attributes("accid")] public string AccidAttr { get; set; }
        [Attributes("dur.ges")] public string DurGesAttr { get; set; }
        [Attributes("dots.ges")] public string DotsGesAttr { get; set; }
        [Attributes("stem.pos")] public string StemPosAttr { get; set; }
        [Attributes("cue")] public string CueAttr { get; set; }
        [Attributes("stem.visible")] public string StemVisibleAttr { get; set; }
        [Attributes("oct.ges")] public string OctGesAttr { get; set; }
        /// <summary>
        /// Dur.ppq is also a string, so arithmetic on note lengths in pulses needs a parse, and
        /// null means the attribute was absent.
        /// </summary>
        [Attributes("dur.ppq")] public string DurPpqAttr { get; set; }
        [Attributes("grace")] public string GraceAttr { get; set; }
        [Attributes("visible")] public string VisibleAttr { get; set; }
        [Attributes("fermata")] public string FermataAttr { get; set; }
        [Attributes("tie")] public string TieAttr { get; set; }
        [Attributes("stem.mod")] public string StemModAttr { get; set; }
        [Attributes("staff")] public string StaffAttr { get; set; }
        [Attributes("size")] public string SizeAttr { get; set; }
        [Attributes("breaksec")] public string BreaksecAttr { get; set; }
        [Attributes("color")] public string ColorAttr { get; set; }
        [Attributes("beam")] public string BeamAttr { get; set; }
        [Attributes("tuplet")] public string TupletAttr { get; set; }
        [Attributes("loc")] public string LocAttr { get; set; }
        [Attributes("instr")] public string InstrAttr { get; set; }
        [Attributes("pnum")] public string PnumAttr { get; set; }
        [Attributes("headshape")] public string HeadshapeAttr { get; set; }
        [Attributes("grace.time")] public string GraceTimeAttr { get; set; }
        [Content("accid")] public MeiAccid Accid { get; set; }
        [Content("supplied")] public MeiSupplied Supplied { get; set; }
        /// <summary>
        /// Verse and Artic keep one entry per child element, so a note given three artic children
        /// has an Artic.Count of 3 once they are added.
        /// </summary>
        [Content("verse")] public List<MeiVerse> Verse { get; set; } = new();
        [Content("artic")] public List<MeiArtic> Artic { get; set; } = new();
    }
}
