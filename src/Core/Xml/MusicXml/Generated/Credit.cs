namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    using System.Collections.Generic;

    /// <summary>
    /// The credit element within the score-partwise or score-timewise root element collects text and graphics associated with a page.
    /// </summary>
    public class Credit : MXml
    {
        /// <summary>
        /// Gets or sets the CreditImage.
        /// </summary>
        [MusicXmlContent("credit-image")]
        public CreditImage CreditImage { get; set; }
        /// <summary>
        /// Gets or sets the CreditWords.
        /// </summary>
        [MusicXmlContent("credit-words")]
        public CreditWords CreditWords { get; set; }
        /// <summary>
        /// Gets or sets the CreditSymbol.
        /// </summary>
        [MusicXmlContent("credit-symbol")]
        public CreditSymbol CreditSymbol { get; set; }
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [MusicXmlAttribute("id")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets the Page.
        /// </summary>
        [MusicXmlAttribute("page")]
        [IZ.Core.Data.Attributes.ApiDocs("Specifies the page number where the &lt;credit&gt; should appear. This is an integer value that starts with 1 for the first page. Its value is 1 if not specified. Since credits occur before the music, these page numbers do not refer to the page numbering specified by the &lt;print&gt; element's page-number attribute.")]
        public uint? Page { get; set; }
        /// <summary>
        /// Gets or sets the CreditType.
        /// </summary>
        [MusicXmlContent("credit-type")]
        public List<CreditType> CreditType { get; set; } = new();
        /// <summary>
        /// Gets or sets the Link.
        /// </summary>
        [MusicXmlContent("link")]
        public List<Link> Link { get; set; } = new();
        /// <summary>
        /// Gets or sets the Bookmark.
        /// </summary>
        [MusicXmlContent("bookmark")]
        public List<Bookmark> Bookmark { get; set; } = new();
    }
}
