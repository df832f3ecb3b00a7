/*
 * Holds an other-play element: its text goes in Value and the playback type it applies to goes in
 * Type, both as unparsed strings.
 */
using System;
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class OtherPlay : MXml
    {
        [MusicXmlContent(@"#text")]
        public string Value { get; set; }

        [ApiDocs(@"Indicates the type of playback to which the element content applies.")]
        [MusicXmlAttribute(@"type")]
        public string Type { get; set; }
    }
}
