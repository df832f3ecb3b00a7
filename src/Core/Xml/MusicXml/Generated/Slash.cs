// auto-generated

using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

#nullable enable

#pragma warning disable CS8669 // https://github.com/dotnet/csharplang/issues/6748

namespace Veldetro.Core.Xml.MusicXml.Generated {
    /// <summary>
    /// The &lt;slash&gt; type represents music to be played with a slash-marked
    /// notation in effect. This usually indicates music that does not spell all of its rhythms, but implies a steady tempo in a particular style.
    /// </summary>
    public class Slash : MXml {
        /// <summary>
        /// Required child content. Like the other null! members, it stays null until it is read or
        /// assigned.
        /// </summary>
        [MusicXmlContent("slash-type")]
        public SlashType SlashType { get; set; } = null!;

        /// <summary>
        /// Starts as an empty list, so an element with no slash-dot children gives zero items
        /// rather than null.
        /// </summary>
        [MusicXmlContent("slash-dot")]
        public System.Collections.Generic.List<SlashDot> SlashDot { get; set; } = new();

        /// <summary>
        /// Empty when the file names no excepted voices.
        /// </summary>
        [MusicXmlContent("except-voice")]
        public System.Collections.Generic.List<ExceptVoice> ExceptVoice { get; set; } = new();

        /// <summary>
        /// Required. It marks where the slash section starts or stops, and pairs with a matching
        /// element of the other type.
        /// </summary>
        [MusicXmlAttribute("type"), ApiDocs("Indicates the starting or stopping point of the section displaying slash notation.")]
        public string Type { get; set; } = null!;

        /// <summary>
        /// Has effect only when UseStems is no or absent. Null counts as no.
        /// </summary>
        [MusicXmlAttribute("use-dots"), ApiDocs("Indicates whether or not to use dots as well (for instance, with mixed rhythm patterns). The value is no if not specified. This attribute only has effect if use-stems is no.")]
        public bool? UseDots { get; set; }

        [MusicXmlAttribute("use-stems"), ApiDocs("If the slash is on every beat, use-stems is no (the default). To indicate rhythms but not pitches, use-stems is set to yes.")]
        public bool? UseStems { get; set; }
    }
}
