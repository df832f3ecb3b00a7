using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using IZ.Core.Json;

#nullable enable

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// What comes back from deciding what to change (the call made; the decision stays recorded). The model is asked for
    /// plain Markdown - the words everyone already knows how to write - and anything machine-readable (the answers, the
    /// link list under your own "Links" rule) in a small JSON block that is taken out before the text is judged. This used
    /// to be one free-form JSON body the model kept producing half-valid - a misplaced quote was the whole failure - and
    /// the second shape (a tag syntax for answers) kept forgetting the one closing tag that mattered. Now the free part
    /// stays free Markdown and only the small structured part the code actually reads is held to being machine-readable.
    /// </summary>
    public class WebPageRewriteDraft
    {
        /// <summary>There is no separate box for the short answer that search engines and answer engines quote - it opens the body.</summary>
        public const int SnippetWords = 120;

        public string Markdown { get; private set; } = string.Empty;
        public List<WebPageFaq> Faq { get; } = new List<WebPageFaq>();
        public List<string> Links { get; } = new List<string>();

        /// <summary>Structure that arrived but was not understood - "FAQ" in another language, answers left where no heading matches, headings past the site's own rule. Kept so the decision shows what arrived, and the save judges what it can keep instead of discarding the whole thing.</summary>
        public List<string> Warnings { get; } = new List<string>();

        /// <summary>
        /// RightToLeft makes the last fenced JSON block win when the reply holds more than one; the
        /// lazy body still stops at the first closing fence after its opening brace.
        /// </summary>
        private static readonly Regex JsonFence = new Regex(@"```(?:json)?\s*(\{.*?\})\s*```", RegexOptions.Singleline | RegexOptions.RightToLeft);
        /// <summary>
        /// Only a fence wrapping the whole reply is stripped, so a fenced example inside the text
        /// stays as it is.
        /// </summary>
        private static readonly Regex OuterFence = new Regex(@"^```(?:markdown|md)?\s*\n(.*)\n```\s*$", RegexOptions.Singleline);
        /// <summary>
        /// Only # and ## start a section; ### and deeper stay inside the section above, which is
        /// how FAQ questions written as ### remain part of their FAQ section.
        /// </summary>
        private static readonly Regex SectionHeading = new Regex(@"^(#{1,2})(?!#)\s*(.*)$");

        /// <summary>The pieces the save would treat as separate sections, cut the way it cuts them, so the basis can show the same division.</summary>
        public static List<string> SplitSections(string? markdown)
        {
            var sections = new List<string>();
            var current = new StringBuilder();
            foreach (var line in (markdown ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
            {
                // A heading ends the current section only once that section has text, so leading
                // blank lines never turn into an empty section.
                if (SectionHeading.IsMatch(line) && current.ToString().Trim().Length > 0)
                {
                    sections.Add(current.ToString().Trim());
                    current.Clear();
                }

                current.Append(line).Append('\n');
            }

            if (current.ToString().Trim().Length > 0)
                sections.Add(current.ToString().Trim());
            return sections;
        }

        /// <summary>
        /// Returns null for empty input or when nothing survives the repair, so callers must treat
        /// null as "no usable draft".
        /// </summary>
        public static WebPageRewriteDraft? Parse(string? raw)
        {
            if (string.IsNullOrWhiteSpace(raw))
                return null;

            var draft = new WebPageRewriteDraft();
            var markdown = raw!.Trim();

            var outer = OuterFence.Match(markdown);
            if (outer.Success)
                markdown = outer.Groups[1].Value.Trim();

            // The JSON block is removed before the sections are cut, so its text never lands in a
            // body or gets measured against the length limit.
            var json = JsonFence.Match(markdown);
            if (json.Success)
            {
                markdown = markdown.Remove(json.Index, json.Length).Trim();
                draft.ReadStructured(json.Groups[1].Value);
            }

            var parts = SplitSections(markdown).Select(draft.Repair).Where(s => s.Length > 0).ToList();
            if (!parts.Any())
                return null;
            // FAQ items from the JSON become one "## FAQ" section with a ### per question, added
            // after all Markdown sections and split like any other long body.
            if (draft.Faq.Any())
            {
                var sb = new StringBuilder();
                foreach (var item in draft.Faq)
                    sb.Append("### ").Append(item.Question).Append("\n\n").Append(item.Answer).Append("\n\n");
                parts.AddRange(draft.SplitBody("## FAQ\n\n" + sb.ToString().Trim(), "FAQ"));
            }

            draft.Markdown = string.Join("\n\n", parts) + "\n";
            return draft;
        }

        /// <summary>Reads the structured block with ZJson, not System.Text.Json.</summary>
        private void ReadStructured(string json)
        {
            try
            {
                // ObjectsAsDictionaries makes objects arrive as Dictionary<string, object?> and
                // arrays as List<object?>, which are the only shapes the checks below accept.
                var rs = new IZ.Core.Json.ZJsonSerializationOpts { ObjectsAsDictionaries = true };
                if (ZJson.DeserializeObject<object>(null, json, rs) is not Dictionary<string, object?> data)
                {
                    Warnings.Add("structured block was not readable JSON (not an object)");
                    return;
                }

                if (data.TryGetValue("faq", out var f) && f is List<object?> faqs)
                {
                    foreach (var item in faqs)
                    {
                        // Short and long key spellings are both accepted; an item missing either
                        // the question or the answer is dropped without a warning.
                        var q = Read(item, "q", "question");
                        var a = Read(item, "a", "answer");
                        if (!string.IsNullOrWhiteSpace(q) && !string.IsNullOrWhiteSpace(a))
                            Faq.Add(new WebPageFaq { Question = q!.Trim(), Answer = a!.Trim() });
                    }
                }

                if (data.TryGetValue("links", out var l) && l is List<object?> links)
                {
                    foreach (var item in links)
                    {
                        // A link may be a bare string or an object with path or url; duplicates
                        // are skipped by exact match, and once MaxLinks is reached the rest are
                        // ignored.
                        var path = (item as string) ?? Read(item, "path", "url");
                        if (string.IsNullOrWhiteSpace(path)) continue;
                        var trimmed = path!.Trim();
                        if (!Links.Contains(trimmed) && Links.Count < MaxLinks)
                            Links.Add(trimmed);
                    }
                }
            }
            catch (Exception e)
            {
                // The body is still judged and can be published; only the structured part was lost.
                Warnings.Add("structured block was not readable JSON (" + e.Message + ")");
            }
        }

        private static string? Read(object? item, params string[] names)
        {
            if (item is not Dictionary<string, object?> d) return null;
            foreach (var name in names)
                if (d.TryGetValue(name, out var v) && v is string s)
                    return s;
            return null;
        }

        public const int MaxLinks = 5;

        private string Repair(string part)
        {
            var lines = part.Split('\n');
            var heading = SectionHeading.Match(lines[0]);
            // The leading "\n\n" gives SplitBody an empty first line, so the opening text gets no
            // heading, while any overflow pieces are headed "Overview (cont.)".
            if (!heading.Success)
                return string.Join("\n\n", SplitBody("\n\n" + part.Trim(), SnippetOverflowHeading)).Trim(); // The very first segment - the opening before any heading

            var level = heading.Groups[1].Value;
            var title = heading.Groups[2].Value.Trim().TrimEnd('#').Trim();
            // 55 matches the MaxLength on WebPageSection.Heading. The cut goes back to the last
            // space if that lies past character 27, so a 70-char title becomes its first whole
            // words, not a word cut in half.
            if (title.Length > 55)
            {
                var cute = title.Substring(0, 55);
                var wordBreak = cute.LastIndexOf(' ');
                title = (wordBreak > 27 ? cute.Substring(0, wordBreak) : cute).TrimEnd(',', '.', ':', '-', ' ');
                Warnings.Add($"heading over {55} chars was shortened to \"{title}\"");
            }

            var body = string.Join("\n", lines.Skip(1)).Trim();
            // The heading keeps its own level rather than being forced to ##.
            return string.Join("\n\n", SplitBody(level + " " + title + "\n\n" + body, title));
        }

        private const string SnippetOverflowHeading = "Overview";

        /// <summary>
        /// A piece too long for the save is cut at blank lines, never mid-paragraph, so the text is kept and made to fit instead of being thrown away.
        /// The later pieces go in under the part's own heading, marked as continued.
        /// </summary>
        private List<string> SplitBody(string part, string heading)
        {
            var lines = part.Split('\n');
            var first = lines[0];
            var body = string.Join("\n", lines.Skip(1)).Trim();
            // Strictly below MaxBodyLength, so a body of exactly 4000 characters is split too.
            if (body.Length < WebPageSection.MaxBodyLength)
                return new List<string> { (first + "\n\n" + body).Trim() };

            var pieces = new List<string>();
            var sb = new StringBuilder();
            foreach (var paragraph in body.Replace("\r\n", "\n").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A single paragraph longer than the limit is cut to 3999 characters, and the rest
                // of that paragraph is lost; this is the only place text is dropped.
                var piece = paragraph.Length >= WebPageSection.MaxBodyLength ? paragraph.Substring(0, WebPageSection.MaxBodyLength - 1) : paragraph;
                // The +2 counts the blank line joining paragraphs. A piece is closed before it
                // would reach the limit, so every piece's body stays below MaxBodyLength.
                if (sb.Length > 0 && sb.Length + piece.Length + 2 >= WebPageSection.MaxBodyLength)
                {
                    pieces.Add(sb.ToString().Trim());
                    sb.Clear();
                }
                sb.Append(piece).Append("\n\n");
            }
            if (sb.ToString().Trim().Length > 0)
                pieces.Add(sb.ToString().Trim());

            Warnings.Add($"section \"{heading}\" was {body.Length} chars and became {pieces.Count} sections");
            var continued = Continued(heading);
            // Only the first piece keeps the original heading line and level; the rest always get
            // a ## continued heading.
            return pieces.Select((p, i) => i == 0 ? (first + "\n\n" + p).Trim() : "## " + continued + "\n\n" + p).ToList();
        }

        private static string Continued(string heading)
        {
            // 55 - 8 = 47 characters of stem, so "stem (cont.)" still fits the 55-character
            // heading limit.
            var maxStem = 55 - " (cont.)".Length;
            return (heading.Length > maxStem ? heading.Substring(0, maxStem) : heading) + " (cont.)";
        }

        public override string ToString() => $"<draft {Markdown.Length}c {Faq.Count}faq {Links.Count}links />";
    }
}
