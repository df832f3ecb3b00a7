using IZ.Core.Data;

namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>
    /// One section a draft adds, removes or rewrites: its heading and slug, its word counts on
    /// both sides and, when asked for, both texts.
    /// </summary>
    public class WebPageSectionChange : TransientObject
    {
        public WebPageSectionChangeKind Kind { get; set; }
        public string Heading { get; set; }
        public string Slug { get; set; }
        public int WordsBefore { get; set; }
        public int WordsAfter { get; set; }
        public string BeforeText { get; set; }
        public string AfterText { get; set; }
    }
}
