/*
 * Groups page-height, page-width and page-margins as child elements mapped by name; each property
 * is null until set, so any of the three may be missing.
 */
using System.Xml.Serialization;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class PageLayout : MXml
    {
        [MusicXmlContent(@"page-height")]
        public PageHeight PageHeight { get; set; }

        [MusicXmlContent(@"page-width")]
        public PageWidth PageWidth { get; set; }

        [MusicXmlContent(@"page-margins")]
        public PageMargins PageMargins { get; set; }
    }
}
