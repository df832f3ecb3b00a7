namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using System;
    using System.Collections.Generic;
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    /// <summary>
    /// Maps the beat-repeat element. SlashType is a single child that may be null, while SlashDot
    /// and ExceptVoice start as empty lists, so code can add to them without a null check. Slashes
    /// and UseDots stay null when absent, so the defaults of 1 and no must be applied by the
    /// caller.
    /// </summary>
    public class BeatRepeat : MXml
    {
        [MusicXmlContent("slash-type")]
        public SlashType SlashType { get; set; }

        /// <summary>
        /// Indicates the starting or stopping point of the section displaying the beat repeat symbols.
        /// </summary>
        [MusicXmlAttribute("type")]
        [ApiDocs("Indicates the starting or stopping point of the section displaying the beat repeat symbols.")]
        public string Type { get; set; }

        /// <summary>
        /// Specifies the number of slashes to use in the symbol. The value is 1 if not specified.
        /// </summary>
        [MusicXmlAttribute("slashes")]
        [ApiDocs("Specifies the number of slashes to use in the symbol. The value is 1 if not specified.")]
        public Nullable<uint> Slashes { get; set; }

        /// <summary>
        /// Indicates whether or not to use dots as well (for instance, with mixed rhythm patterns). The value is no if not specified.
        /// </summary>
        [MusicXmlAttribute("use-dots")]
        [ApiDocs("Indicates whether or not to use dots as well (for instance, with mixed rhythm patterns). The value is no if not specified.")]
        public Nullable<bool> UseDots { get; set; }

        [MusicXmlContent("slash-dot")]
        public List<SlashDot> SlashDot { get; set; } = new List<SlashDot>();

        [MusicXmlContent("except-voice")]
        public List<ExceptVoice> ExceptVoice { get; set; } = new List<ExceptVoice>();
    }
}
