using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>Assigns keywords from a candidate list to web pages.</summary>
    public static partial class KeywordAssigner
    {
        /// <summary>
        /// Candidates above this difficulty can still be secondaries; only the primary is held to
        /// the limit.
        /// </summary>
        public const int MaxDifficultyForPrimary = 60;
        /// <summary>
        /// Upper bound on lines after the primary, both when choosing fresh and when topping up
        /// existing keywords.
        /// </summary>
        public const int MaxSecondaries = 5;

        /// <summary>
        /// Words dropped by Tokens, so "chords for piano" and "piano chords" give the same token
        /// set.
        /// </summary>
        private static readonly HashSet<string> Stopwords = new(StringComparer.Ordinal)
            { "the", "an", "of", "for", "and", "to", "in", "on", "with", "how", "is", "what", "your" };

        private static readonly HashSet<string> QuestionWords = new(StringComparer.Ordinal)
        {
            "many", "much", "long", "you", "are", "be", "been", "when", "which",
            "why", "who", "can", "could", "should", "would", "there", "does", "did",
            "it", "its", "was", "were", "have", "has",
        };

        /// <summary>
        /// Words that pin a page to one key or chord type; if either side has one, the other must
        /// have it too.
        /// </summary>
        private static readonly HashSet<string> Distinctive = new(StringComparer.Ordinal)
        {
            "a", "b", "c", "d", "e", "f", "g", "flat", "sharp", "major", "minor",
            "dominant", "diminished", "augmented", "seventh", "7th", "sus2", "sus4", "add9",
            "blues", "pentatonic", "chromatic",
        };

        /// <summary>
        /// A keyword is well-formed when it is not blank, holds no quotes or brackets,
        /// does not start or end with a full stop, and has no full stop directly after
        /// three or more letters or digits.
        /// </summary>
        public static bool IsWellFormed(string keyword)
        {
            if (string.IsNullOrWhiteSpace(keyword))
                return false;

            // Quotes and brackets are structural characters, not typed queries.
            if (keyword.IndexOf('"') >= 0 || keyword.IndexOf('[') >= 0 || keyword.IndexOf(']') >= 0)
                return false;

            var text = keyword.Trim();
            if (text.StartsWith(".", StringComparison.Ordinal) || text.EndsWith(".", StringComparison.Ordinal))
                return false;

            for (var index = 0; index < text.Length; index++)
            {
                if (text[index] != '.')
                    continue;

                var word = 0;
                // Counts the unbroken run of letters or digits just before this full stop, e.g.
                // "site.com" gives 4 and fails, "75.5%" gives 2 and passes.
                for (var back = index - 1; back >= 0 && char.IsLetterOrDigit(text[back]); back--)
                    word++;

                // A full stop after three or more letters or digits reads as an embedded
                // domain; percentages such as "75.5%" remain valid.
                if (word >= 3)
                    return false;
            }

            return true;
        }

        public static HashSet<string> Tokens(string text)
        {
            var tokens = new HashSet<string>(StringComparer.Ordinal);
            var current = new List<char>();
            void Flush()
            {
                // Runs of punctuation or spaces call Flush with nothing collected, so no empty
                // token is made.
                if (current.Count <= 0)
                    return;
                var word = new string(current.ToArray());
                current.Clear();
                // Lightweight plural folding: "chords" and "chord" are the same keyword.
                // This deliberately leaves short words and distinctive words unfolded.
                // It does not attempt broader morphological normalization.
                if (!Distinctive.Contains(word) && word.Length > 3 && word.EndsWith("s", StringComparison.Ordinal))
                    word = word.Substring(0, word.Length - 1);
                // Stopwords are checked after plural folding, so a folded form that is a stopword
                // is dropped as well.
                if (!Stopwords.Contains(word))
                    tokens.Add(word);
            }

            // Lowercasing first lets the ordinal sets match any casing of the input.
            var lower = text.ToLowerInvariant();
            for (var index = 0; index < lower.Length; index++)
            {
                var character = lower[index];
                if (char.IsLetterOrDigit(character))
                    current.Add(character);
                else
                    Flush();
            }

            Flush();
            return tokens;
        }

        public static HashSet<string> PageTokens(string pageId, string title)
        {
            // Only the last path segment is used, so parent folders in the id do not add tokens.
            var tokens = SlugTokens(pageId);
            foreach (var token in Tokens(title ?? ""))
                tokens.Add(token);
            return tokens;
        }

        private static bool DistinctiveWordsAgree(
            HashSet<string> words,
            HashSet<string> pageTokens)
        {
            // Both directions are checked: a page about "c minor" rejects "piano chords", and a
            // plain page rejects "c minor chords".
            return !pageTokens.Any(token => Distinctive.Contains(token) && !words.Contains(token)) &&
                !words.Any(token => Distinctive.Contains(token) && !pageTokens.Contains(token));
        }

        /// <summary>
        /// Carries over existing keyword lines that name the page's key, skipping
        /// sheet-music queries and, on scale pages, chord queries.
        /// </summary>
        public static void KeepTheoryKeywords(List<string> targets, IEnumerable<string> existing, string key, bool scale)
        {
            // Split joined forms such as "Dmajor" into "D major", and read a "b" right
            // after a note letter as flat.
            var keyTokens = Tokens(key);
            foreach (var line in existing)
            {
                var text = Regex.Replace(KeywordOf(line), @"\b([a-g])(major|minor)\b", "$1 $2", RegexOptions.IgnoreCase);
                text = Regex.Replace(text, @"\b([a-g])b\b", "$1 flat", RegexOptions.IgnoreCase);
                var words = Tokens(text.Replace("#", " sharp ").Replace("♯", " sharp ").Replace("♭", " flat "));
                // Sheet-music lines are never kept.
                if (!words.Contains("sheet") || !words.Contains("music"))
                {
                    if (!scale || !words.Contains("chord"))
                    {
                        // Only lines that mention the key's note letter are kept.
                        if (keyTokens.Any(t => t.Length == 1 && words.Contains(t)))
                        {
                            var required = new HashSet<string>(keyTokens, StringComparer.Ordinal);
                            // When the line names neither major nor minor, the key's
                            // quality does not have to agree.
                            if (!words.Contains("major") && !words.Contains("minor"))
                            {
                                required.Remove("major");
                                required.Remove("minor");
                            }

                            // A line is skipped when its normalised query is already among the
                            // targets, so each call adds each query at most once.
                            if (DistinctiveWordsAgree(words, required) &&
                                !targets.Any(target => WebPageGeneratorContext.QueryKey(target) == WebPageGeneratorContext.QueryKey(line)))
                            {
                                targets.Add(line);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Part pages (".../piano") get no keywords from the catalogue.</summary>
        public static bool IsPartPage(string pageId)
        {
            return pageId.EndsWith("/piano", StringComparison.Ordinal);
        }

        public static bool Matches(string keyword, HashSet<string> pageTokens)
        {
            // Quoted keywords are rejected even though Tokens would strip the quotes.
            if (keyword.Contains('"'))
                return false;
            var tokens = Tokens(keyword);
            if (tokens.Count == 0)
                return false;
            if (!DistinctiveWordsAgree(tokens, pageTokens))
                return false;
            // Shared is counted over distinct tokens, so repeated words in a keyword do not count
            // twice.
            var shared = tokens.Count(pageTokens.Contains);
            // Every token must appear on the page, or, for keywords of three or
            // more tokens, all but one.
            return shared == tokens.Count ||
                (tokens.Count >= 3 && shared >= tokens.Count - 1);
        }

        public static HashSet<string> SlugTokens(string pageId)
        {
            var tail = pageId.Contains('/')
                ? pageId.Substring(pageId.LastIndexOf('/') + 1)
                : pageId;
            return Tokens(tail);
        }

        /// <summary>
        /// Keeps the existing first keyword and fills the remaining secondary slots
        /// from entries that are already sufficiently related to the page.
        /// </summary>
        public static List<string> Augment(
            string pageId,
            string title,
            IEnumerable<string> existing,
            IEnumerable<KeywordCandidate> candidates,
            Func<string, string> primaryOwner)
        {
            // An empty or blank-only list stays empty, since there is no first keyword to build
            // on.
            var kept = existing.Where(line => !string.IsNullOrWhiteSpace(line)).Select(line => line.Trim()).ToList();
            if (kept.Count == 0)
                return kept;
            // The first kept line is the primary and takes no secondary slot; with 3 lines kept, 5
            // - 2 = 3 slots remain.
            var remaining = MaxSecondaries - (kept.Count - 1);
            if (remaining <= 0)
                return kept;

            // Two sets are used: assigned candidates are deduplicated by exact text ignoring case,
            // others by normalised query.
            var have = new HashSet<string>();
            foreach (var line in kept)
                have.Add(WebPageGeneratorContext.QueryKey(KeywordOf(line)));
            var exact = new HashSet<string>(kept.Select(KeywordOf), StringComparer.OrdinalIgnoreCase);
            var tokens = PageTokens(pageId, title);

            // A candidate joins when it is assigned to this page or related to it, has at
            // least two words unless assigned, is not yet present, and is not another
            // page's primary keyword.
            foreach (var candidate in candidates.Where(c =>
                    IsWellFormed(c.Keyword) &&
                    !c.IsExcluded &&
                    (string.Equals(c.AssignedPage, pageId, StringComparison.OrdinalIgnoreCase) || Tokens(c.Keyword).Count >= 2) &&
                    (string.Equals(c.AssignedPage, pageId, StringComparison.OrdinalIgnoreCase)
                        ? !exact.Contains(c.Keyword)
                        : !have.Contains(WebPageGeneratorContext.QueryKey(c.Keyword))) &&
                    (primaryOwner(c.Keyword) == null ||
                        (string.Equals(c.AssignedPage, pageId, StringComparison.OrdinalIgnoreCase) &&
                            primaryOwner(c.Keyword) == pageId)) &&
                    (string.Equals(c.AssignedPage, pageId, StringComparison.OrdinalIgnoreCase)
                        || KeywordAssigner.Matches(c.Keyword, tokens)
                        || KeywordAssigner.MatchesRelated(c.Keyword, pageId, title)))
                    // Deterministic: volume desc, then the query text.
                    .OrderByDescending(c => c.Volume)
                    .ThenBy(c => c.Keyword, StringComparer.Ordinal)
                    .ToList())
            {
                // Mark the normalized query already used; two writings of one typed query add nothing.
                var added = string.Equals(candidate.AssignedPage, pageId, StringComparison.OrdinalIgnoreCase)
                    ? exact.Add(candidate.Keyword)
                    : have.Add(WebPageGeneratorContext.QueryKey(candidate.Keyword));
                // Another writing of an already-added query can pass the filter, since the filter
                // ran before anything was added.
                if (!added)
                    continue;
                // After a success both sets are updated, so later candidates of either kind see
                // this one.
                have.Add(WebPageGeneratorContext.QueryKey(candidate.Keyword));
                exact.Add(candidate.Keyword);
                kept.Add(Line(candidate));
                // Stops once the secondary slots are filled; candidates below the cut are never
                // added.
                if (--remaining <= 0)
                    break;
            }

            return kept;
        }

        public static List<string> Choose(string pageId, string title, IEnumerable<KeywordCandidate> candidates, Func<string, string> primaryOwner)
        {
            // Part pages return an empty list before any candidate is looked at.
            if (IsPartPage(pageId))
                return new List<string>();

            var pageTokens = PageTokens(pageId, title);
            // Malformed and excluded candidates are removed once here, before either list is
            // built.
            var typoSafe = candidates.Where(c =>
                IsWellFormed(c.Keyword) && !c.IsExcluded).ToList();
            var explicitOnes = typoSafe
                .Where(c => string.Equals(c.AssignedPage, pageId, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(c => c.Volume)
                .ThenBy(c => c.Keyword, StringComparer.Ordinal)
                .ToList();
            var derived = typoSafe
                .Where(c => !explicitOnes.Contains(c) && Matches(c.Keyword, pageTokens))
                .OrderByDescending(c => c.Volume)
                .ThenBy(c => c.Keyword, StringComparer.Ordinal)
                .ToList();
            // Assigned candidates always come first, so one of them becomes the primary ahead of a
            // higher-volume derived match.
            var ordered = explicitOnes.Concat(derived).ToList();
            if (ordered.Count == 0)
                return new List<string>();

            // The primary is the first candidate that is not too difficult and is not
            // already another page's primary; the others follow as secondaries.
            var primary = ordered.FirstOrDefault(c =>
                c.Difficulty <= MaxDifficultyForPrimary &&
                (primaryOwner(c.Keyword) == null || primaryOwner(c.Keyword) == pageId));
            // Without a usable primary the page gets nothing, even when secondaries would qualify.
            if (primary is null)
                return new List<string>();

            var selected = new List<string> { Line(primary) };
            // Distinct compares the formatted lines, so the same keyword with the same volume is
            // listed once; the primary's own line may still appear again.
            selected.AddRange(ordered.Where(c => !ReferenceEquals(c, primary)).Select(Line).Distinct(StringComparer.Ordinal).Take(MaxSecondaries));
            return selected;
        }

        public static string Line(KeywordCandidate c)
        {
            // A zero or negative volume is left off, so the line is the bare keyword.
            return c.Volume > 0 ? $"{c.Keyword}:{c.Volume}" : c.Keyword;
        }
    }
}
