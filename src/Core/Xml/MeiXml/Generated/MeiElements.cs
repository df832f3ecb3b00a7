using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    /// <summary>
    /// An accidental on a note.
    /// </summary>
    public class MeiAccid : MeiXml
    {
        [MusicXmlAttribute("accid")]
        public string AccidAttr { get; set; }

        [MusicXmlAttribute("accid.ges")]
        public string AccidGesAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }
    }

    /// <summary>
    /// An annotation.
    /// </summary>
    public class MeiAnnot : MeiXml
    {
        [MusicXmlAttribute("type")]
        public string TypeAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// An arpeggio sign across the notes of a chord.
    /// </summary>
    public class MeiArpeg : MeiXml
    {
        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("plist")]
        public string PlistAttr { get; set; }

        [MusicXmlAttribute("order")]
        public string OrderAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }
    }

    /// <summary>
    /// An articulation mark.
    /// </summary>
    public class MeiArtic : MeiXml
    {
        [MusicXmlAttribute("artic")]
        public string ArticAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }
    }

    /// <summary>
    /// The availability of a publication.
    /// </summary>
    public class MeiAvailability : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// A beam over a group of notes, rests and chords.
    /// </summary>
    public class MeiBeam : MeiXml
    {
        [MusicXmlContent("note")]
        public List<MeiNote> Note { get; set; } = new();

        [MusicXmlContent("rest")]
        public List<MeiRest> Rest { get; set; } = new();

        [MusicXmlContent("chord")]
        public List<MeiChord> Chord { get; set; } = new();
    }

    /// <summary>
    /// A beam that crosses a barline or staff, given by its start and end.
    /// </summary>
    public class MeiBeamSpan : MeiXml
    {
        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("endid")]
        public string EndidAttr { get; set; }

        [MusicXmlAttribute("plist")]
        public string PlistAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }
    }

    /// <summary>
    /// The musical body of the document.
    /// </summary>
    public class MeiBody : MeiXml
    {
        [MusicXmlContent("mdiv")]
        public List<MeiMdiv> Mdiv { get; set; } = new();
    }

    /// <summary>
    /// A movement or other major division of the music.
    /// </summary>
    public class MeiMdiv : MeiXml
    {
        [MusicXmlAttribute("n")]
        public string NAttr { get; set; }

        [MusicXmlAttribute("label")]
        public string LabelAttr { get; set; }

        [MusicXmlContent("score")]
        public MeiScore Score { get; set; }
    }

    /// <summary>
    /// A bracket over a group of notes, given by its start and end.
    /// </summary>
    public class MeiBracketSpan : MeiXml
    {
        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("endid")]
        public string EndidAttr { get; set; }

        [MusicXmlAttribute("func")]
        public string FuncAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }
    }

    /// <summary>
    /// A breath mark.
    /// </summary>
    public class MeiBreath : MeiXml
    {
        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }
    }

    /// <summary>
    /// One change in the revision history.
    /// </summary>
    public class MeiChange : MeiXml
    {
        [MusicXmlAttribute("isodate")]
        public string IsodateAttr { get; set; }

        [MusicXmlAttribute("resp")]
        public string RespAttr { get; set; }
    }

    /// <summary>
    /// Alternative encodings of the same passage.
    /// </summary>
    public class MeiChoice : MeiXml
    {
    }

    /// <summary>
    /// Notes sounding together with one duration.
    /// </summary>
    public class MeiChord : MeiXml
    {
        [MusicXmlAttribute("dur")]
        public string DurAttr { get; set; }

        [MusicXmlAttribute("dots")]
        public string DotsAttr { get; set; }

        [MusicXmlAttribute("stem.dir")]
        public string StemDirAttr { get; set; }

        [MusicXmlContent("note")]
        public List<MeiNote> Note { get; set; } = new();

        [MusicXmlContent("artic")]
        public List<MeiArtic> Artic { get; set; } = new();
    }

    /// <summary>
    /// A clef.
    /// </summary>
    public class MeiClef : MeiXml
    {
        [MusicXmlAttribute("shape")]
        public string ShapeAttr { get; set; }

        [MusicXmlAttribute("line")]
        public string LineAttr { get; set; }

        [MusicXmlAttribute("dis")]
        public string DisAttr { get; set; }

        [MusicXmlAttribute("dis.place")]
        public string DisPlaceAttr { get; set; }
    }

    /// <summary>
    /// A comment kept with the encoding.
    /// </summary>
    public class MeiComment : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// The composer of the work.
    /// </summary>
    public class MeiComposer : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// How and when the work was created.
    /// </summary>
    public class MeiCreation : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// A date.
    /// </summary>
    public class MeiDate : MeiXml
    {
        [MusicXmlAttribute("isodate")]
        public string IsodateAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// A textual direction.
    /// </summary>
    public class MeiDir : MeiXml
    {
        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// A dynamics mark.
    /// </summary>
    public class MeiDynam : MeiXml
    {
        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("tstamp2")]
        public string Tstamp2Attr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// How the document was encoded.
    /// </summary>
    public class MeiEncodingDesc : MeiXml
    {
    }

    /// <summary>
    /// An alternative ending of a repeated section.
    /// </summary>
    public class MeiEnding : MeiXml
    {
        [MusicXmlAttribute("n")]
        public string NAttr { get; set; }

        [MusicXmlAttribute("label")]
        public string LabelAttr { get; set; }

        [MusicXmlContent("measure")]
        public List<MeiMeasure> Measure { get; set; } = new();
    }

    /// <summary>
    /// The order in which the sections are played.
    /// </summary>
    public class MeiExpansion : MeiXml
    {
        [MusicXmlAttribute("plist")]
        public string PlistAttr { get; set; }
    }

    /// <summary>
    /// Metadata from another scheme.
    /// </summary>
    public class MeiExtMeta : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// A fermata.
    /// </summary>
    public class MeiFermata : MeiXml
    {
        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }

        [MusicXmlAttribute("form")]
        public string FormAttr { get; set; }
    }

    /// <summary>
    /// The bibliographic description of the file.
    /// </summary>
    public class MeiFileDesc : MeiXml
    {
    }

    /// <summary>
    /// The timing of frames of a recording.
    /// </summary>
    public class MeiFrameInfo : MeiXml
    {
    }

    /// <summary>
    /// The symbol that joins a group of staves.
    /// </summary>
    public class MeiGrpSym : MeiXml
    {
        [MusicXmlAttribute("symbol")]
        public string SymbolAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("endid")]
        public string EndidAttr { get; set; }
    }

    /// <summary>
    /// A crescendo or diminuendo hairpin.
    /// </summary>
    public class MeiHairpin : MeiXml
    {
        [MusicXmlAttribute("form")]
        public string FormAttr { get; set; }

        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("endid")]
        public string EndidAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("tstamp2")]
        public string Tstamp2Attr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlAttribute("place")]
        public string PlaceAttr { get; set; }
    }

    /// <summary>
    /// A harmony indication, such as a chord symbol.
    /// </summary>
    public class MeiHarm : MeiXml
    {
        [MusicXmlAttribute("startid")]
        public string StartidAttr { get; set; }

        [MusicXmlAttribute("tstamp")]
        public string TstampAttr { get; set; }

        [MusicXmlAttribute("staff")]
        public string StaffAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// An identifier of the work or source.
    /// </summary>
    public class MeiIdentifier : MeiXml
    {
        [MusicXmlAttribute("type")]
        public string TypeAttr { get; set; }

        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// The MIDI instrument of a staff or staff group.
    /// </summary>
    public class MeiInstrDef : MeiXml
    {
        [MusicXmlAttribute("midi.channel")]
        public string MidiChannelAttr { get; set; }

        [MusicXmlAttribute("midi.instrnum")]
        public string MidiInstrnumAttr { get; set; }

        [MusicXmlAttribute("midi.instrname")]
        public string MidiInstrnameAttr { get; set; }
    }

    /// <summary>
    /// A key signature.
    /// </summary>
    public class MeiKeySig : MeiXml
    {
        [MusicXmlAttribute("sig")]
        public string SigAttr { get; set; }

        [MusicXmlAttribute("mode")]
        public string ModeAttr { get; set; }

        [MusicXmlAttribute("pname")]
        public string PnameAttr { get; set; }

        [MusicXmlAttribute("accid")]
        public string AccidAttr { get; set; }
    }

    /// <summary>
    /// The label of a staff or staff group.
    /// </summary>
    public class MeiLabel : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// The abbreviated label of a staff or staff group.
    /// </summary>
    public class MeiLabelAbbr : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// The languages used in the document.
    /// </summary>
    public class MeiLangUsage : MeiXml
    {
    }

    /// <summary>
    /// One layer (voice) of a staff in a measure.
    /// </summary>
    public class MeiLayer : MeiXml
    {
        [MusicXmlAttribute("n")]
        public string NAttr { get; set; }

        [MusicXmlContent("note")]
        public List<MeiNote> Note { get; set; } = new();

        [MusicXmlContent("rest")]
        public List<MeiRest> Rest { get; set; } = new();

        [MusicXmlContent("chord")]
        public List<MeiChord> Chord { get; set; } = new();

        [MusicXmlContent("beam")]
        public List<MeiBeam> Beam { get; set; } = new();

        [MusicXmlContent("space")]
        public List<MeiSpace> Space { get; set; } = new();

        [MusicXmlContent("mRest")]
        public List<MeiMRest> MRest { get; set; } = new();
    }

    /// <summary>
    /// A rest that fills a whole measure.
    /// </summary>
    public class MeiMRest : MeiXml
    {
        [MusicXmlAttribute("dur")]
        public string DurAttr { get; set; }
    }

    /// <summary>
    /// A line break in text.
    /// </summary>
    public class MeiLb : MeiXml
    {
    }

    /// <summary>
    /// A list of items in text.
    /// </summary>
    public class MeiList : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// The author of the lyrics.
    /// </summary>
    public class MeiLyricist : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }

    /// <summary>
    /// A measure number as printed.
    /// </summary>
    public class MeiMNum : MeiXml
    {
        [MusicXmlContent("#text")]
        public string TextValue { get; set; }
    }
}
