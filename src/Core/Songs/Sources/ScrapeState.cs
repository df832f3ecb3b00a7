/*
 * States of a scrape; Pending is 0, so a default reads as Pending.
 */
namespace Veldetro.Core.Songs.Sources
{
    public enum ScrapeState
    {
        Pending = 0,
        Scraped,
        Failed
    }
}
