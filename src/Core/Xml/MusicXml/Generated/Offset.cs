/*
 * Holds an offset element: a decimal distance as text content plus an optional sound flag.
 */
using System.Xml;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

#nullable disable
#pragma warning disable CS1591
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Offset : MXml
    {
        [MusicXmlContent("#text")]
        public decimal Value { get; set; }

        /// <summary>
        /// Nullable bool, so an absent sound attribute stays null, distinct from an explicit no; a
        /// reader applying the documented default treats null as false.
        /// </summary>
        [MusicXmlAttribute("sound")]
        [ApiDocs(
            "The offset affects the visual appearance of the direction. If the " +
            "sound attribute is yes, then the offset affects playback and listening too. " +
            "If it is no, then any &lt;sound&gt; or &lt;listening&gt; associated with " +
            "the &lt;direction&gt; takes effect at the current location. It is no if not " +
            "specified for compatibility with earlier MusicXML versions."
        )]
        public bool? Sound { get; set; }
    }
}
#pragma warning restore CS1591
#nullable restore
