using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using IZ.Core.Contexts;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// What the generators know of the pages folder: which pages exist and are published, and
    /// which page owns each search query as its primary keyword (the first line of its
    /// <c>_keywords.txt</c>). Claims made during a run count for every page generated after.
    /// </summary>
    public class WebPageGeneratorContext : LogicBase
    {
        private readonly Dictionary<string, string> _primaryOwners = new Dictionary<string, string>(StringComparer.Ordinal);
        private readonly Dictionary<string, bool> _published = new Dictionary<string, bool>(StringComparer.Ordinal);

        public WebPageGeneratorContext(IZContext context, string webPagesDir) : base(context)
        {
            WebPagesDir = webPagesDir;
            if (!Directory.Exists(webPagesDir)) return;
            foreach (var file in Directory.EnumerateFiles(webPagesDir, "_keywords.txt", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                var primary = File.ReadLines(file).Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0);
                if (primary == null) continue;
                var pageId = Path.GetRelativePath(webPagesDir, Path.GetDirectoryName(file)).Replace('\\', '/');
                ClaimPrimary(primary, pageId);
            }
        }

        public string WebPagesDir { get; }

        /// <summary>A page exists once its folder holds a <c>_meta.json</c>.</summary>
        public bool PageExists(string pageId) =>
            !string.IsNullOrWhiteSpace(pageId) && File.Exists(Path.Combine(WebPagesDir, pageId.Trim('/'), "_meta.json"));

        public bool IsPublished(string pageId)
        {
            if (string.IsNullOrWhiteSpace(pageId)) return false;
            var id = pageId.Trim('/');
            if (!_published.TryGetValue(id, out var published))
                _published[id] = published = WebPageMeta.IsPublished(Context, Path.Combine(WebPagesDir, id));
            return published;
        }

        /// <summary>The published pages among these, in order, each once.</summary>
        public List<string> ExistingLinks(params string[] pageIds) =>
            pageIds.Where(IsPublished).Distinct(StringComparer.Ordinal).ToList();

        /// <summary>The page whose primary keyword this query is, or null.</summary>
        public string PrimaryOwner(string keyword) =>
            _primaryOwners.TryGetValue(QueryKey(keyword), out var owner) ? owner : null;

        /// <summary>Makes the query the page's primary keyword, unless another page holds it already.</summary>
        public void ClaimPrimary(string keyword, string pageId)
        {
            var key = QueryKey(keyword);
            if (key.Length > 0 && !_primaryOwners.ContainsKey(key)) _primaryOwners[key] = pageId;
        }

        public T CreateModelId<T, TKey>(TKey id) => Context.CreateModelId<T, TKey>(id);

        /// <summary>
        /// A search query reduced to what tells queries apart: lower case, no accents, words
        /// separated by single spaces. "Escala de Do  Mayor!" gives "escala de do mayor".
        /// </summary>
        public static string QueryKey(string keyword)
        {
            if (string.IsNullOrWhiteSpace(keyword)) return "";
            var text = new StringBuilder();
            foreach (var c in keyword.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;
                text.Append(char.IsLetterOrDigit(c) || c == '#' || c == '♯' || c == '♭' ? char.ToLowerInvariant(c) : ' ');
            }
            return string.Join(" ", text.ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
