using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Articulation marks on a note: accents, staccatos, breath marks and the like.
    /// </summary>
    public class Articulations : MXml
    {
        [MusicXmlContent(new string[] { "accent", "strong-accent", "staccato", "tenuto", "detached-legato", "staccatissimo", "spiccato", "scoop", "plop", "doit", "falloff", "breath-mark", "caesura", "stress", "unstress", "soft-accent", "other-articulation" })]
        public List<MXml> Children { get; set; } = new List<MXml>();

        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
