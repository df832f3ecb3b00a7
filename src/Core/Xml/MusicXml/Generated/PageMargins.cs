/*
 * Groups the four page margins as child elements bound by name, plus the type attribute saying
 * which pages they cover. Each margin is a reference that stays null until set, so any side may be
 * absent.
 */
using System;
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class PageMargins : MXml
    {
        [MusicXmlContent(@"left-margin")]
        public LeftMargin LeftMargin { get; set; }

        [MusicXmlContent(@"right-margin")]
        public RightMargin RightMargin { get; set; }

        [MusicXmlContent(@"top-margin")]
        public TopMargin TopMargin { get; set; }

        [MusicXmlContent(@"bottom-margin")]
        public BottomMargin BottomMargin { get; set; }

        /// <summary>
        /// Raw string; a null Type inside defaults should be read as both, per the rule above.
        /// </summary>
        [ApiDocs(@"Specifies whether the margins apply to even pages, odd pages, or both. This attribute is not needed when used as part of a &lt;print&gt; element. The value is both if omitted when used in the &lt;defaults&gt; element.")]
        [MusicXmlAttribute(@"type")]
        public string Type { get; set; }
    }
}
