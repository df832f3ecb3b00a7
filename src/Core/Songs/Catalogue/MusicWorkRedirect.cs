/*
 * One redirect from one page id to another, with flags for whether the page exists and stays
 * published.
 */
namespace Veldetro.Core.Songs.Catalogue
{
    public class MusicWorkRedirect
    {
        public string FromPageId { get; set; }
        public string ToPageId { get; set; }
        public bool PageExists { get; set; }
        public bool KeepPublished { get; set; }
    }
}
