/*
 * Pairs one beat-unit child with zero or more beat-unit-dot children.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using System.Collections.Generic;
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    public class BeatUnitTied : MXml
    {
        [MusicXmlContent("beat-unit")]
        public BeatUnit BeatUnit { get; set; }

        /// <summary>
        /// Starts empty rather than null, so dotless ties need no null check.
        /// </summary>
        [MusicXmlContent("beat-unit-dot")]
        public List<BeatUnitDot> BeatUnitDot { get; set; } = new List<BeatUnitDot>();
    }
}
