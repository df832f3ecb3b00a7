/*
 * Models a single note, chord note or rest as one object whose child elements and attributes each
 * map to a property. Elements that may repeat are lists that start empty, and the others are
 * single references left null when absent. Attributes use nullable value types or strings, so an
 * omitted attribute stays null rather than taking a default.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A note, chord note or rest, with its pitch, duration, voice, type, staff and notations.
    /// </summary>
    public class Note : MXml
    {
        /// <summary>
        /// Grace, Cue and Chord carry meaning by presence alone: a non-null instance marks the note
        /// as a grace note, a cue note or a member of a chord.
        /// </summary>
        [MusicXmlContent("grace")]
        public Grace Grace { get; set; }

        [MusicXmlContent("cue")]
        public Cue Cue { get; set; }

        [MusicXmlContent("chord")]
        public Chord Chord { get; set; }

        /// <summary>
        /// Pitch, Unpitched and Rest are separate properties, each null when its element is absent.
        /// </summary>
        [MusicXmlContent("pitch")]
        public Pitch Pitch { get; set; }

        [MusicXmlContent("unpitched")]
        public Unpitched Unpitched { get; set; }

        [MusicXmlContent("rest")]
        public Rest Rest { get; set; }

        [MusicXmlContent("duration")]
        public Duration Duration { get; set; }

        /// <summary>
        /// Lists start empty, so a fresh instance can be added to or iterated without a null check;
        /// the public setter can still replace them.
        /// </summary>
        [MusicXmlContent("tie")]
        public List<Tie> Ties { get; set; } = new List<Tie>();

        [MusicXmlContent("instrument")]
        public List<Instrument> Instrument { get; set; } = new List<Instrument>();

        [MusicXmlContent("footnote")]
        public Footnote Footnote { get; set; }

        [MusicXmlContent("level")]
        public Level Level { get; set; }

        [MusicXmlContent("voice")]
        public Voice Voice { get; set; }

        /// <summary>
        /// Type resolves to the generated Type class in this namespace, not System.Type, because
        /// System is not imported here.
        /// </summary>
        [MusicXmlContent("type")]
        public Type Type { get; set; }

        /// <summary>
        /// One entry per dot: a double-dotted note holds two Dot items, so Dot.Count gives the
        /// number of dots.
        /// </summary>
        [MusicXmlContent("dot")]
        public List<Dot> Dot { get; set; } = new List<Dot>();

        [MusicXmlContent("accidental")]
        public Accidental Accidental { get; set; }

        [MusicXmlContent("time-modification")]
        public TimeModification TimeModification { get; set; }

        [MusicXmlContent("stem")]
        public Stem Stem { get; set; }

        [MusicXmlContent("notehead")]
        public Notehead Notehead { get; set; }

        [MusicXmlContent("notehead-text")]
        public NoteheadText NoteheadText { get; set; }

        [MusicXmlContent("staff")]
        public Staff Staff { get; set; }

        [MusicXmlContent("beam")]
        public List<Beam> Beam { get; set; } = new List<Beam>();

        /// <summary>
        /// A list, because a note may carry several notations elements.
        /// </summary>
        [MusicXmlContent("notations")]
        public List<Notations> Notations { get; set; } = new List<Notations>();

        [MusicXmlContent("lyric")]
        public List<Lyric> Lyric { get; set; } = new List<Lyric>();

        [MusicXmlContent("play")]
        public Play Play { get; set; }

        [MusicXmlContent("listen")]
        public Listen Listen { get; set; }

        /// <summary>
        /// Print flags are bool?, so they have three states: true, false and unset.
        /// </summary>
        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }

        [MusicXmlAttribute("print-dot")]
        public bool? PrintDot { get; set; }

        [MusicXmlAttribute("print-spacing")]
        public bool? PrintSpacing { get; set; }

        [MusicXmlAttribute("print-leger")]
        public bool? PrintLeger { get; set; }

        /// <summary>
        /// Decimal rather than integer so fractional values survive; null means the attribute was
        /// not given.
        /// </summary>
        [MusicXmlAttribute("dynamics")]
        public decimal? Dynamics { get; set; }

        [MusicXmlAttribute("end-dynamics")]
        public decimal? EndDynamics { get; set; }

        [MusicXmlAttribute("attack")]
        public decimal? Attack { get; set; }

        [MusicXmlAttribute("release")]
        public decimal? Release { get; set; }

        /// <summary>
        /// Kept as raw text, so a value such as "1,3" is neither parsed nor validated here.
        /// </summary>
        [MusicXmlAttribute("time-only")]
        public string TimeOnly { get; set; }

        [MusicXmlAttribute("pizzicato")]
        public bool? Pizzicato { get; set; }

        [MusicXmlAttribute("id")]
        public string Id { get; set; }

        [MusicXmlAttribute("default-x")]
        public decimal? DefaultX { get; set; }

        [MusicXmlAttribute("default-y")]
        public decimal? DefaultY { get; set; }

        [MusicXmlAttribute("relative-x")]
        public decimal? RelativeX { get; set; }

        [MusicXmlAttribute("relative-y")]
        public decimal? RelativeY { get; set; }

        [MusicXmlAttribute("font-family")]
        public string FontFamily { get; set; }

        [MusicXmlAttribute("font-size")]
        public string FontSize { get; set; }

        [MusicXmlAttribute("font-style")]
        public string FontStyle { get; set; }

        [MusicXmlAttribute("font-weight")]
        public string FontWeight { get; set; }

        [MusicXmlAttribute("color")]
        public string Color { get; set; }
    }
}
