using System;
using Veldetro.Core.WebPages.Seed;

namespace Components.Social
{
    /// <summary>
    /// A page that can be shared: its address on the site and its title, turned into each
    /// platform's share link.
    /// </summary>
    public class SocialShareable
    {
        public SocialShareable(string id, string title)
        {
            Id = id;
            Title = title;
        }

        public string Id { get; }
        public string Title { get; }
        public string Url => SchemaDeriver.Url(Id ?? "");

        public string GetShareHref(string to)
        {
            var url = Uri.EscapeDataString(Url);
            var title = Uri.EscapeDataString(Title ?? "");
            return to switch
            {
                "linkedin" => "https://www.linkedin.com/sharing/share-offsite/?url=" + url,
                "facebook" => "https://www.facebook.com/sharer/sharer.php?u=" + url,
                "twitter" => "https://twitter.com/intent/tweet?url=" + url + "&text=" + title,
                "reddit" => "https://www.reddit.com/submit?url=" + url + "&title=" + title,
                _ => null,
            };
        }
    }
}
