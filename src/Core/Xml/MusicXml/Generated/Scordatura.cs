using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Non-standard tuning of the strings of an instrument.
    /// </summary>
    public class Scordatura : MXml
    {
        [MusicXmlContent("accord")]
        public List<Accord> Accord { get; set; } = new List<Accord>();

        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
