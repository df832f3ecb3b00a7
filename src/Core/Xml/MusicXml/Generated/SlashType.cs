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
    /// The `slash-type` type represents symbol shapes for the basic notes used in notations such as slash notation and chord diagrams.
    /// </summary>
    public class SlashType : MXml {
        /// <summary>
        /// Shape of notation
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; } = null!;
    }
}
