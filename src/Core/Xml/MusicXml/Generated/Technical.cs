/*
 * Holds a note's technical marks in a single list typed as MXml, so instances of different mark
 * classes can share it. The mapping accepts any of the 31 element names given. The id is the only
 * attribute.
 */
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// Performance techniques for string, wind and other instruments.
    /// </summary>
    public class Technical : MXml
    {
        [MusicXmlContent(new string[] { "up-bow", "down-bow", "harmonic", "open-string", "thumb-position", "fingering", "pluck", "double-tongue", "triple-tongue", "stopped", "snap-pizzicato", "fret", "string", "hammer-on", "pull-off", "bend", "tap", "heel", "toe", "fingernails", "hole", "arrow", "handbell", "brass-bend", "flip", "smear", "open", "half-muted", "harmon-mute", "golpe", "other-technical" })]
        public List<MXml> Children { get; set; } = new List<MXml>();

        [MusicXmlAttribute("id")]
        public string Id { get; set; }
    }
}
