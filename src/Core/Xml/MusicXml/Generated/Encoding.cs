/*
 * Maps an encoding element. Each of its five child kinds is a List created empty, so it can hold
 * several encoders, dates, software entries, descriptions or supports and be iterated without a
 * null check.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Who encoded the score, when, with what software, and which features it supports.
    /// </summary>
    public class Encoding : MXml
    {
        /// <summary>
        /// Each item is an Encoder holding its text and an optional type attribute.
        /// </summary>
        [MusicXmlContent("encoder")]
        public List<Encoder> Encoder { get; set; } = new List<Encoder>();

        [MusicXmlContent("encoding-date")]
        public List<EncodingDate> EncodingDate { get; set; } = new List<EncodingDate>();

        [MusicXmlContent("software")]
        public List<Software> Software { get; set; } = new List<Software>();

        [MusicXmlContent("encoding-description")]
        public List<EncodingDescription> EncodingDescription { get; set; } = new List<EncodingDescription>();

        [MusicXmlContent("supports")]
        public List<Supports> Supports { get; set; } = new List<Supports>();
    }
}
