/*
 * Wraps a tuning-step element whose text is kept as an unchecked string, with its element name as
 * a constant.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class TuningStep : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        public const string ELEM = @"tuning-step";
    }
}
