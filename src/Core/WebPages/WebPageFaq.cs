namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// One question of a page's FAQ and its answer.
    /// </summary>
    public class WebPageFaq
    {
        public string Question { get; set; }
        public string Answer { get; set; }
    }
}
