// This file is auto-generated.
namespace Veldetro.Core.Xml.MeiXml.Generated
{
    using System.Collections.Generic;
    using Attributes = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlAttributeAttribute;
    using Content = Veldetro.Core.Xml.MusicXml.BaseClasses.MusicXmlContent;

    /// <summary>
    /// Holds one MEI measure element as plain data, with no logic of its own. Five string
    /// properties hold its attributes under their MEI names, and the remaining properties hold its
    /// child elements. Children that may repeat are List properties created empty, so code walking
    /// a new instance can loop over them without null checks. The three single children, mNum, reh
    /// and supplied, stay null until assigned.
    /// </summary>
    public class MeiMeasure :
        MeiXml
    {
        /// <summary>
        /// Attribute values are kept as raw strings, so a caller needing a number from n or metcon
        /// must parse it and treat null as an absent attribute.
        /// </summary>
        [Attributes("n")] public string NAttr { get; set; }
        [Attributes("right")] public string RightAttr { get; set; }
        [Attributes("metcon")] public string MetconAttr { get; set; }
        [Attributes("left")] public string LeftAttr { get; set; }
        [Attributes("label")] public string LabelAttr { get; set; }
        [Content("mNum")] public MeiMNum MNum { get; set; }
        [Content("reh")] public MeiReh Reh { get; set; }
        [Content("supplied")] public MeiSupplied Supplied { get; set; }
        /// <summary>
        /// Each list gathers the children of one element name, so the order in which, for example,
        /// tie and dir elements were mixed in a measure cannot be expressed by these properties.
        /// </summary>
        [Content("staff")] public List<MeiStaff> Staff { get; set; } = new();
        [Content("bracketSpan")] public List<MeiBracketSpan> BracketSpan { get; set; } = new();
        [Content("dir")] public List<MeiDir> Dir { get; set; } = new();
        [Content("tempo")] public List<MeiTempo> Tempo { get; set; } = new();
        [Content("tie")] public List<MeiTie> Tie { get; set; } = new();
        [Content("breath")] public List<MeiBreath> Breath { get; set; } = new();
        [Content("fermata")] public List<MeiFermata> Fermata { get; set; } = new();
        [Content("slur")] public List<MeiSlur> Slur { get; set; } = new();
        [Content("dynam")] public List<MeiDynam> Dynam { get; set; } = new();
        [Content("pedal")] public List<MeiPedal> Pedal { get; set; } = new();
        [Content("hairpin")] public List<MeiHairpin> Hairpin { get; set; } = new();
        [Content("trill")] public List<MeiTrill> Trill { get; set; } = new();
        [Content("octave")] public List<MeiOctave> Octave { get; set; } = new();
        [Content("harm")] public List<MeiHarm> Harm { get; set; } = new();
        [Content("tupletSpan")] public List<MeiTupletSpan> TupletSpan { get; set; } = new();
        [Content("turn")] public List<MeiTurn> Turn { get; set; } = new();
        /// <summary>
        /// The name #comment is the node name System.Xml gives XML comments, so comments under a
        /// measure have a place here beside the musical children.
        /// </summary>
        [Content("#comment")] public List<MeiComment> Comment { get; set; } = new();
        [Content("mordent")] public List<MeiMordent> Mordent { get; set; } = new();
        [Content("arpeg")] public List<MeiArpeg> Arpeg { get; set; } = new();
        [Content("beamSpan")] public List<MeiBeamSpan> BeamSpan { get; set; } = new();
    }
}
