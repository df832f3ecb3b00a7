/*
 * Holds an other-appearance element: a free-text value plus a type string naming which appearance
 * it sets, both null when absent.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

#nullable disable
#pragma warning disable CS1591
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class OtherAppearance : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("type")]
        [ApiDocs("The appearance type being specified.")]
        public string Type { get; set; }
    }
}
#pragma warning restore CS1591
#nullable restore
