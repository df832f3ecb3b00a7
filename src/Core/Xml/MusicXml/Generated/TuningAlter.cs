/*
 * Carries a tuning-alter element, holding one decimal from its text content plus its element name
 * as a constant.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class TuningAlter : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

        public const string ELEM = @"tuning-alter";
    }
}
