/*
 * Groups a score's identification data. Creator, rights and relation can repeat, so they are lists
 * that start empty; encoding, source and miscellaneous are single children that start null.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public  class Identification : MXml
    {
       
        [MusicXmlContent("creator")]
        public List<Creator> Creator { get; set; } = new List<Creator>();
        
        [MusicXmlContent("rights")]
        public List<Rights> Rights { get; set; } = new List<Rights>();
        
        /// <summary>
        /// A single encoding child; null until assigned, so check it before reading its contents.
        /// </summary>
        [MusicXmlContent("encoding")]
        public Encoding Encoding { get; set; }
        
        [MusicXmlContent("source")]
        public Source Source { get; set; }
        
        [MusicXmlContent("relation")]
        public List<Relation> Relation { get; set; } = new List<Relation>();
        
        [MusicXmlContent("miscellaneous")]
        public Miscellaneous Miscellaneous { get; set; }
    }
}
