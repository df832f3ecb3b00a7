/*
 * Carries an other-listen element's text plus its type, player and time-only attributes as
 * unparsed strings. OtherListening has the same four properties but is a separate type, so code
 * expecting one will not accept the other.
 */
using System;
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class OtherListen : MXml
    {
        [MusicXmlContent(@"#text")]
        public string Value { get; set; }

        [ApiDocs(@"Indicates the type of listening to which the element content applies.")]
        [MusicXmlAttribute(@"type")]
        public string Type { get; set; }

        [ApiDocs(@"Restricts the element to apply to a single player.")]
        [MusicXmlAttribute(@"player")]
        public string Player { get; set; }

        [ApiDocs(@"Restrict the element to apply to a set of times through a repeated section.")]
        [MusicXmlAttribute(@"time-only")]
        public string TimeOnly { get; set; }
    }
}
