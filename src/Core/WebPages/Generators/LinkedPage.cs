/*
 * Carries a page's id, title, publish flag and keyword lists, and derives its parent id from the
 * slash-separated id.
 */
using System.Collections.Generic;

namespace Veldetro.Core.WebPages.Generators
{
    public class LinkedPage
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public bool Published { get; set; }
        public List<string> Keywords { get; set; } = new();
        public Dictionary<string, List<string>> Existing { get; set; } = new();

        /// <summary>
        /// Cuts at the last slash, so "guides/c/piano" gives "guides/c"; an id without a slash has
        /// parent "".
        /// </summary>
        public string Parent => Id.Contains('/') ? Id.Substring(0, Id.LastIndexOf('/')) : "";

        public override string ToString()
        {
            return $"<{Id} />";
        }
    }
}
