/*
 * Mirrors TupletActual for the normal side of the ratio, and its dot list starts empty rather than
 * null, so a new instance can be iterated without a check.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class TupletNormal : MXml, ITupletActualNormalXml
    {
        [MusicXmlContent("tuplet-number")]
        public TupletNumber TupletNumber { get; set; }
        [MusicXmlContent("tuplet-type")]
        public TupletType TupletType { get; set; }
        [MusicXmlContent("tuplet-dot")]
        public List<TupletDot> TupletDot { get; set; } = new List<TupletDot>();
    }
}
