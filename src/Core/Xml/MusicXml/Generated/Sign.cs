// auto-generated

using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

#nullable enable

#pragma warning disable CS8669 // https://github.com/dotnet/csharplang/issues/6748

namespace Veldetro.Core.Xml.MusicXml.Generated {
    /// <summary>
    /// The sign element represents the sign used for a mordent, inverted mordent, schleifer, tremolo-marks, haydn, turn, inverted-turn, shake, or wavy-line symbol. For the tremolo element, the sign is represented within the element itself rather than the enclosed sign element.
    /// </summary>
    public class Sign : MXml {
        /// <summary>
        /// Marked non-null but starts as null until the text content is read. Code that builds a
        /// Sign itself must set it before writing.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; } = null!;
    }
}
