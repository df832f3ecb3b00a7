using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// Add in-text links to things a generated page body mentions, either in
    /// bold (<see cref="Linkify"/>) or as plain text (<see cref="LinkifyPlain"/>).
    ///
    /// A mention with no published page stays plain text rather than being
    /// linked by guess.
    /// </summary>
    public static class InBodyLinks
    {
        /// <summary>
        /// Pairs a name as it appears in a body with the page id it links to.
        /// </summary>
        public sealed class Mention
        {
            public Mention(string name, string pageId)
            {
                Name = name;
                PageId = pageId;
            }

            /// <summary>The name printed inside the emphasis.</summary>
            public string Name { get; }
            public string PageId { get; }

            /// <summary>
            /// The name that appears in prose, without a trailing parenthetical
            /// (`Chantilly Medley (jazz standard)`).
            /// </summary>
            public string PlainName
            {
                get
                {
                    var paren = Name.IndexOf('(');
                    // "Chantilly Medley (jazz standard)" gives "Chantilly Medley".
                    return (paren < 0 ? Name : Name.Substring(0, paren)).Trim();
                }
            }
        }

        /// <summary>A generated page is expected to carry at least this many links.</summary>
        public const int MinPerGeneratedPage = 2;

        /// <summary>
        /// The first occurrence of each mentioned name, bolded and unlinked,
        /// becomes a link to <paramref name="mentions"/>' page.
        ///
        /// A name that is not bolded is left alone: bold is the page's own
        /// way of marking "this is a thing with an entry", and an unbolded
        /// name is almost always plain English (`a song`, `the composer`).
        /// </summary>
        public static string Linkify(string? body, IEnumerable<Mention> mentions, Func<string, bool>? isPublished = null)
        {
            if (string.IsNullOrWhiteSpace(body))
                return body!;

            // Keyed by page id, so two mentions of one page link once, and only the first is
            // tried.
            var linked = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var mention in mentions)
            {
                if (string.IsNullOrWhiteSpace(mention.Name) || string.IsNullOrWhiteSpace(mention.PageId))
                    continue;
                // The id is marked before the body is searched, so a mention that is not found or
                // not published still blocks later mentions of the same page.
                if (!linked.Add(mention.PageId))
                    continue;

                var needle = "**" + mention.Name + "**";
                // Only the first bolded copy is tried; if it is skipped, later copies are not
                // searched.
                var found = body.IndexOf(needle, StringComparison.Ordinal);
                if (found < 0)
                    continue;

                // Not already inside a link.
                if (found > 0 && body[found - 1] == '[')
                    continue;

                // Never point at a page that is not built: a dead link is
                // worse than the plain name it is standing in for.
                if (isPublished != null && !isPublished(mention.PageId))
                    continue;

                // Each link lengthens the body, so later searches run on the rewritten text.
                body = body.Substring(0, found)
                    + Anchor(needle, mention.PageId)
                    + body.Substring(found + needle.Length);
            }

            return body;
        }

        /// <summary>
        /// Link plain-text mentions of <paramref name="mentions"/>' names,
        /// longest name first, at most <paramref name="max"/> links.
        ///
        /// A hit is refused when it lies inside the page's own title, inside a
        /// longer candidate name, or right after a word that opens a longer
        /// name from <paramref name="vocabulary"/> (the whole link universe;
        /// the candidates when none is given). <paramref name="linked"/>
        /// is the page's running set, so two passes cannot link one page twice.
        /// </summary>
        public static string LinkifyPlain(string? body, IEnumerable<Mention> mentions,
            Func<string, bool>? isPublished = null, HashSet<string>? linked = null, int max = MinPerGeneratedPage,
            string? pageTitle = null, IEnumerable<Mention>? vocabulary = null)
        {
            if (string.IsNullOrWhiteSpace(body))
                return body!;

            // Shared with the caller, so ids linked here are seen by later passes.
            linked ??= new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Longest names first, so "Mozart piano sonatas" links before "Mozart" can take the
            // shorter hit; ties order by name to keep output stable.
            var candidates = mentions
                .Where(m => !string.IsNullOrWhiteSpace(m.PlainName) && !string.IsNullOrWhiteSpace(m.PageId))
                .OrderByDescending(m => m.PlainName.Length)
                .ThenBy(m => m.PlainName, StringComparer.OrdinalIgnoreCase)
                .ToList();
            // The words that may open a longer name.
            var modifiers = vocabulary == null
                ? candidates
                : vocabulary.Where(m => !string.IsNullOrWhiteSpace(m.PlainName)).ToList();
            // The page's own title never links.
            var ownName = new Mention(pageTitle ?? string.Empty, string.Empty).PlainName;

            var added = 0;
            foreach (var mention in candidates)
            {
                // Counts only links added by this call, not those already in linked.
                if (added >= max)
                    break;
                if (linked.Contains(mention.PageId))
                    continue;
                if (isPublished != null && !isPublished(mention.PageId))
                    continue;

                // The lookarounds refuse hits touching word characters, backticks, bold asterisks,
                // brackets, slashes, parentheses or hyphens, which keeps them off existing links,
                // code and bold.
                var match = Regex.Matches(body, $@"(?<![\w`*\[/(-]){Regex.Escape(mention.PlainName)}(?![\w`*\]/)-])", RegexOptions.IgnoreCase)
                    .Cast<Match>()
                    .Where(m => !IsMasked(body, m.Index, m.Length, ownName, candidates, modifiers, mention))
                    .OrderBy(m => m.Index)
                    .FirstOrDefault();
                if (match == null)
                    continue;

                // The matched text keeps its own casing inside the link.
                body = body.Substring(0, match.Index) + Anchor(match.Value, mention.PageId)
                    + body.Substring(match.Index + match.Length);
                linked.Add(mention.PageId);
                added++;
            }

            return body;
        }

        static bool IsMasked(string body, int index, int length, string ownName, IEnumerable<Mention> candidates,
            IEnumerable<Mention> vocabulary, Mention current)
        {
            // An empty title matches nothing, because Contains returns false for blank names.
            if (Contains(body, ownName, index, length))
                return true;
            // A longer candidate name that this hit is part of.
            if (candidates.Any(other => other.PlainName.Length > current.PlainName.Length
                && Contains(body, other.PlainName, index, length)))
                return true;
            return IsCompoundTail(body, index, candidates, vocabulary, current);
        }

        /// <summary>
        /// The name after a word that opens a longer name from the vocabulary:
        /// `Mozart` inside `Mozart piano sonatas`. A compound that is itself a
        /// candidate is not masked.
        /// </summary>
        static bool IsCompoundTail(string body, int index, IEnumerable<Mention> candidates,
            IEnumerable<Mention> vocabulary, Mention current)
        {
            var modifier = WordBefore(body, index);
            if (modifier.Length == 0)
                return false;
            var compound = modifier + " " + current.PlainName;
            // If the compound is itself a candidate it ranked earlier by length, so the shorter
            // hit is not masked here.
            if (candidates.Any(c => string.Equals(c.PlainName, compound, StringComparison.OrdinalIgnoreCase)))
                return false;
            // The first word alone, not merely a shared prefix.
            return vocabulary.Any(other =>
            {
                // A one-word name has no space and never marks a modifier.
                var space = other.PlainName.IndexOf(' ');
                return space > 0 && string.Equals(other.PlainName.Substring(0, space), modifier, StringComparison.OrdinalIgnoreCase);
            });
        }

        /// <summary>The word ending just before <paramref name="index"/>, across the single spaces a sentence joins words with.</summary>
        static string WordBefore(string body, int index)
        {
            var end = index;
            // Whitespace must separate the word; a hit with no space before it has no word before
            // it.
            while (end > 0 && (body[end - 1] == ' ' || body[end - 1] == '\t'))
                end--;
            if (end == index)
                return string.Empty;
            var start = end;
            // Apostrophes count as letters, so "Bach's" is read as one word.
            while (start > 0 && (char.IsLetter(body[start - 1]) || body[start - 1] == '\''))
                start--;
            return body.Substring(start, end - start);
        }

        /// <summary>Whether some copy of <paramref name="name"/> covers the span at <paramref name="index"/>.</summary>
        static bool Contains(string body, string name, int index, int length)
        {
            if (string.IsNullOrWhiteSpace(name))
                return false;
            // Each search restarts after the previous copy, so overlapping copies of a name are
            // not checked.
            for (var position = body.IndexOf(name, StringComparison.OrdinalIgnoreCase);
                position >= 0;
                position = body.IndexOf(name, position + name.Length, StringComparison.OrdinalIgnoreCase))
            {
                if (position <= index && position + name.Length >= index + length)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A leading slash on the id is dropped so the link never has two.
        /// </summary>
        public static string Anchor(string text, string pageId) => $"[{text}](/{pageId.TrimStart('/')})";

        /// <summary>
        /// Leave <paramref name="text"/> as it is when <paramref name="pageId"/>
        /// is not a built page, so a plain-name mention never links a page
        /// that was filtered out of this build.
        /// </summary>
        public static string AnchorIfPublished(Func<string, bool> isPublished, string text, string pageId)
            => isPublished(pageId) ? Anchor(text, pageId) : text;

        /// <summary>How many in-text links a generated body carries.</summary>
        public static int Count(string? body)
        {
            return string.IsNullOrWhiteSpace(body)
                ? 0
                : Regex.Matches(body!, @"\]\(/[^)#][^)]*\)").Count;
        }
    }
}
