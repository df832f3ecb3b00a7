/*
 * Declares MEI element models for the MusicXml-attribute serializer. Each class maps one element.
 * Properties marked MusicXmlAttribute hold attribute values as raw strings. Properties marked
 * MusicXmlContent hold child elements, or the element's own text under "#text". Single children
 * are references that may be null, and repeatable children are lists that start empty. The classes
 * nest into a tree, for example MeiWorkDesc to MeiWork to MeiTitleStmt to MeiTitle.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiTitle : MeiXml
    {
        [MusicXmlAttribute("label")]
        public string LabelAttr { get; set; }

        [MusicXmlAttribute("analog")]
        public string AnalogAttr { get; set; }

        [MusicXmlAttribute("type")]
        public string TypeAttr { get; set; }

        /// <summary>
        /// The attribute is mapped under the literal name "xml:lang", prefix included.
        /// </summary>
        [MusicXmlAttribute("xml:lang")]
        public string XmlLangAttr { get; set; }

        /// <summary>
        /// "#text" binds the element's character content rather than a child element. So one title
        /// can fill TextValue and its attribute properties together.
        /// </summary>
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// Every child here is a single reference, unlike MeiWork, which keeps its titles and composers
    /// in lists.
    /// </summary>
    public class MeiTitleStmt : MeiXml
    {
        [MusicXmlContent("title")]
        public MeiTitle Title { get; set; }

        [MusicXmlContent("respStmt")]
        public MeiRespStmt RespStmt { get; set; }

        [MusicXmlContent("composer")]
        public MeiComposer Composer { get; set; }

        [MusicXmlContent("lyricist")]
        public MeiLyricist Lyricist { get; set; }
    }

    /// <summary>
    /// This class declares only attributes and no content properties.
    /// </summary>
    public class MeiTrill : MeiXml
    {
        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }

        [MusicXmlAttribute("tstamp2")]
        public string Tstamp2Attr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("accidupper")]
        public string AccidupperAttr { get; set; }

        [MusicXmlAttribute("endid")]
        public string EndidAttr { get; set; }
    }

    /// <summary>
    /// Children are split by element name into separate lists. So the interleaved order of, for
    /// example, note, rest, note is not kept by these properties.
    /// </summary>
    public class MeiTuplet : MeiXml
    {
        [MusicXmlAttribute("num")]
        public string NumAttr { get; set; }

        [MusicXmlAttribute("numbase")]
        public string NumbaseAttr { get; set; }

        /// <summary>
        /// A dotted attribute name maps to a property without the dot. The value stays a string, so
        /// "true" is not turned into a bool here.
        /// </summary>
        [MusicXmlAttribute("num.visible")]
        public string NumVisibleAttr { get; set; }

        [MusicXmlAttribute("bracket.visible")]
        public string BracketVisibleAttr { get; set; }

        [MusicXmlAttribute("num.format")]
        public string NumFormatAttr { get; set; }

        [MusicXmlAttribute("bracket.place")]
        public string BracketPlaceAttr { get; set; }

        [MusicXmlAttribute("num.place")]
        public string NumPlaceAttr { get; set; }

        /// <summary>
        /// Clef is the only single-valued child of this element; every other child kind is a list.
        /// </summary>
        [MusicXmlContent("clef")]
        public MeiClef Clef { get; set; }

        [MusicXmlContent("beam")]
        public List<MeiBeam> Beam { get; set; } = new List<MeiBeam>();

        [MusicXmlContent("note")]
        public List<MeiNote> Note { get; set; } = new List<MeiNote>();

        [MusicXmlContent("rest")]
        public List<MeiRest> Rest { get; set; } = new List<MeiRest>();

        [MusicXmlContent("space")]
        public List<MeiSpace> Space { get; set; } = new List<MeiSpace>();

        [MusicXmlContent("chord")]
        public List<MeiChord> Chord { get; set; } = new List<MeiChord>();
    }

    /// <summary>
    /// This class has the num and bracket attributes of MeiTuplet but declares no children. Its
    /// startid/endid and tstamp/tstamp2 attributes match those on MeiTrill and MeiTurn.
    /// </summary>
    public class MeiTupletSpan : MeiXml
    {
        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("num")]
        public string NumAttr { get; set; }

        [MusicXmlAttribute("numbase")]
        public string NumbaseAttr { get; set; }

        [MusicXmlAttribute("num.format")]
        public string NumFormatAttr { get; set; }

        [MusicXmlAttribute("num.place")]
        public string NumPlaceAttr { get; set; }

        [MusicXmlAttribute("tstamp2")]
        public string Tstamp2Attr { get; set; }

        [MusicXmlAttribute("endid")]
        public string EndidAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("bracket.visible")]
        public string BracketVisibleAttr { get; set; }

        [MusicXmlAttribute("num.visible")]
        public string NumVisibleAttr { get; set; }

        [MusicXmlAttribute("bracket.place")]
        public string BracketPlaceAttr { get; set; }
    }

    /// <summary>
    /// MeiTurn carries both accidlower and accidupper, while MeiTrill has only accidupper.
    /// </summary>
    public class MeiTurn : MeiXml
    {
        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }

        [MusicXmlAttribute("form")]
        public string FormAttr { get; set; }

        [MusicXmlAttribute("accidlower")]
        public string AccidlowerAttr { get; set; }

        [MusicXmlAttribute("delayed")]
        public string DelayedAttr { get; set; }

        [MusicXmlAttribute("accidupper")]
        public string AccidupperAttr { get; set; }
    }

    /// <summary>
    /// MeiUseRestrict has the same shape as MeiTitle, minus the label, type and xml:lang
    /// attributes.
    /// </summary>
    public class MeiUseRestrict : MeiXml
    {
        [MusicXmlAttribute("analog")]
        public string AnalogAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// Syl starts as an empty list, so a verse without syllables still gives a list to iterate.
    /// </summary>
    public class MeiVerse : MeiXml
    {
        [MusicXmlAttribute("n")]
        public string NAttr { get; set; }

        [MusicXmlAttribute("color")]
        public string ColorAttr { get; set; }

        [MusicXmlContent("syl")]
        public List<MeiSyl> Syl { get; set; } = new List<MeiSyl>();
    }

    /// <summary>
    /// Titles and composers can appear here directly as lists and also inside TitleStmt. A reader
    /// looking for them has to check both places.
    /// </summary>
    public class MeiWork : MeiXml
    {
        [MusicXmlContent("identifier")]
        public MeiIdentifier Identifier { get; set; }

        [MusicXmlContent("creation")]
        public MeiCreation Creation { get; set; }

        [MusicXmlContent("titleStmt")]
        public MeiTitleStmt TitleStmt { get; set; }

        [MusicXmlContent("title")]
        public List<MeiTitle> Title { get; set; } = new List<MeiTitle>();

        [MusicXmlContent("composer")]
        public List<MeiComposer> Composer { get; set; } = new List<MeiComposer>();
    }

    /// <summary>
    /// MeiWorkDesc and MeiWorkList have the same shape, a single work child. Neither has a list, so
    /// there is no place to hold a second work element.
    /// </summary>
    public class MeiWorkDesc : MeiXml
    {
        [MusicXmlContent("work")]
        public MeiWork Work { get; set; }
    }

    public class MeiWorkList : MeiXml
    {
        [MusicXmlContent("work")]
        public MeiWork Work { get; set; }
    }
}
