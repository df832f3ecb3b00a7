/*
 * Models a staff with an optional n attribute string and its layer children in a list that starts
 * empty.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    public class MeiStaff : MeiXml
    {
        [MusicXmlAttribute("n")]
        public string? NAttr { get; set; }

        [MusicXmlContent("layer")]
        public List<MeiLayer> Layer { get; set; } = new();
    }
}
