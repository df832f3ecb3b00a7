/*
 * Describes the actual side of a tuplet ratio through number, type and dot children, where the dot
 * list starts empty so that several dots can be added.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class TupletActual : MXml, ITupletActualNormalXml
    {
        [MusicXmlContent("tuplet-number")]
        public TupletNumber TupletNumber { get; set; }
        [MusicXmlContent("tuplet-type")]
        public TupletType TupletType { get; set; }
        [MusicXmlContent("tuplet-dot")]
        public List<TupletDot> TupletDot { get; set; } = new List<TupletDot>();
    }
}
