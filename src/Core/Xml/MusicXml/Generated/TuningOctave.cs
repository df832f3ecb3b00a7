/*
 * Wraps a tuning-octave element, holding its integer text content, which is 0 on a new instance,
 * and its element name as a constant.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class TuningOctave : MXml
    {
        [MusicXmlContent("#text")]
        public int Value { get; set; }

        public const string ELEM = @"tuning-octave";
    }
}
