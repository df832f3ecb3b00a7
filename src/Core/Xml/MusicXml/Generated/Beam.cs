namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using System;
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    /// <summary>
    /// Maps the beam element, whose text content gives the beam state for this note. Number is
    /// nullable, so a missing attribute reads as null and not as the format default of 1. Callers
    /// comparing beam levels must treat null as 1 themselves. The level is 1 for eighth notes and
    /// rises by one for each shorter value, so a 32nd-note beam uses 3. Levels alone do not
    /// separate overlapping beam groups; voice and the grace and cue elements do that. Fan likewise
    /// stays null when absent, which the format reads as none.
    /// </summary>
    public class Beam : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        /// <summary>
        /// Indicates the color of an element.
        /// </summary>
        [MusicXmlAttribute("color")]
        [ApiDocs("Indicates the color of an element.")]
        public string Color { get; set; }

        /// <summary>
        /// Beams that have a begin value may also have a fan attribute to indicate accelerandos and ritardandos using fanned beams. The fan attribute may also be used with a continue value if the fanning direction changes on that note. The value is none if not specified.
        /// </summary>
        [MusicXmlAttribute("fan")]
        [ApiDocs("Beams that have a begin value may also have a fan attribute to indicate accelerandos and ritardandos using fanned beams. The fan attribute may also be used with a continue value if the fanning direction changes on that note. The value is none if not specified.")]
        public string Fan { get; set; }

        /// <summary>
        /// Specifies an ID that is unique to the entire document.
        /// </summary>
        [MusicXmlAttribute("id")]
        [ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        /// <summary>
        /// Indicates eighth note through 1024th note beams using number values 1 thru 8 respectively. The default value is 1.  Note that this attribute does not distinguish sets of beams that overlap, as it does for &lt;slur&gt; and other elements. Beaming groups are distinguished by being in different voices, and/or the presence or absence of &lt;grace&gt; and &lt;cue&gt; elements.
        /// </summary>
        [MusicXmlAttribute("number")]
        [ApiDocs("Indicates eighth note through 1024th note beams using number values 1 thru 8 respectively. The default value is 1.<br><br>Note that this attribute does not distinguish sets of beams that overlap, as it does for &lt;slur&gt; and other elements. Beaming groups are distinguished by being in different voices, and/or the presence or absence of &lt;grace&gt; and &lt;cue&gt; elements.")]
        public Nullable<uint> Number { get; set; }

        /// <summary>
        /// Deprecated as of Version 3.0. Formerly used for tremolos, it needs to be specified with a 'yes' value for each &lt;beam&gt; using it.
        /// </summary>
        [MusicXmlAttribute("repeater")]
        [ApiDocs("Deprecated as of Version 3.0. Formerly used for tremolos, it needs to be specified with a 'yes' value for each &lt;beam&gt; using it.")]
        public Nullable<bool> Repeater { get; set; }
    }
}
