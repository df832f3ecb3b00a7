using System.Collections.Generic;
using System.IO;

namespace Veldetro.Core.WebPages.Seed
{
    /// <summary>
    /// A search query a page is written for: one line of <c>_keywords.txt</c>, "phrase" or "phrase:volume".
    /// </summary>
    public class WebPageKeyword
    {
        public string Text { get; set; }

        public WebPageKeyword(string text)
        {
            Text = text;
        }

        /// <summary>
        /// The keywords in file order, the primary one first; none when the file is missing.
        /// </summary>
        public static List<WebPageKeyword> LoadFile(string path)
        {
            var keywords = new List<WebPageKeyword>();
            if (!File.Exists(path)) return keywords;
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.Trim();
                var colon = line.LastIndexOf(':');
                if (colon > 0 && int.TryParse(line.Substring(colon + 1).Trim(), out _))
                    line = line.Substring(0, colon).Trim();
                if (line.Length > 0) keywords.Add(new WebPageKeyword(line));
            }
            return keywords;
        }
    }
}
