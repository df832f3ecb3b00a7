namespace Veldetro.Core.WebPages.Authoring
{
    /// <summary>
    /// One search result a brief competes with: its address, title and snippet.
    /// </summary>
    public class WebPageCompetitor
    {
        public string Url { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
    }
}
