using System;
using System.Collections.Generic;
using System.Text;
using Veldetro.Core.Localization;
using Veldetro.Core.WebPages.Generators;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// One presented top-nav language option, packed in the page header so page rendering
    /// never has to look up translated siblings on a public request.
    /// </summary>
    public sealed class LanguageSwitchLink
    {
        public static List<LanguageSwitchLink> Published(string id, Func<string, bool> isPublished)
        {
            // Only English and Spanish are offered, in that fixed order.
            var twins = LocaleTwins.Alternates(id);
            var links = new List<LanguageSwitchLink>();
            foreach (var language in new[] { "en", "es" })
            {
                if (twins.TryGetValue(language, out var path) && !string.IsNullOrEmpty(path) && isPublished(path))
                    links.Add(new LanguageSwitchLink { Language = language, Path = path, Label = UiStrings.Endonym(language) });
            }

            // One lone language gives no choice to switch, so fewer than two links yields an empty
            // list.
            return links.Count < 2 ? new List<LanguageSwitchLink>() : links;
        }

        // Language, path and label, tab separated; newline separated between links. A malformed
        // link is ignored when parsing.
        public static string Pack(IReadOnlyList<LanguageSwitchLink> links)
        {
            var text = new StringBuilder();
            for (var i = 0; i < links.Count; i += 1)
            {
                // Fields must not contain tabs or newlines, or Parse will split them wrongly and
                // drop the link.
                if (i > 0) text.Append('\n');
                text.Append(links[i].Language).Append('\t').Append(links[i].Path).Append('\t').Append(links[i].Label);
            }

            return text.ToString();
        }

        public static List<LanguageSwitchLink> Parse(string packed)
        {
            var links = new List<LanguageSwitchLink>();
            if (string.IsNullOrEmpty(packed)) return links;
            foreach (var part in packed.Split('\n'))
            {
                var fields = part.Split('\t');
                // An empty label is kept, but empty language or path drops the link.
                if (fields.Length == 3 && fields[0].Length > 0 && fields[1].Length > 0)
                    links.Add(new LanguageSwitchLink { Language = fields[0], Path = fields[1], Label = fields[2] });
            }

            return links;
        }

        public string Language { get; set; } = "";
        public string Path { get; set; } = "";
        public string Label { get; set; } = "";
    }
}
