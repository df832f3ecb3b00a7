using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Veldetro.Core.WebPages.Authoring {
    /// <summary>
    /// Reading and cleaning prose out of a story source file — Markdown, Razor, or both.
    /// <para>
    /// Everything here is a pure function of its text.
    /// </para>
    /// <para>
    /// The review operates on the prose alone — the Markdown source, plus whatever the Razor
    /// file <i>says</i> in its own voice.
    /// </para>
    /// </summary>
    public static partial class ProseText {
        /// <summary>
        /// The floor under which a paragraph is a caption, a cue, or a one-line join — prose that is
        /// deliberately brief, so it is not worth an assessment.
        /// </summary>
        public const int MinReviewWords = 6;

        // Marks a paragraph break at a Razor block element.
        private const char ParagraphMark = '\u0002';

        // Formatting that carries no prose of its own.
        static readonly Regex FencedCode = new(@"^```.*?^```[ \t]*$", RegexOptions.Singleline | RegexOptions.Multiline);
        /// <summary>
        /// Drops any line that starts and ends with "|", header and separator rows included.
        /// </summary>
        static readonly Regex TableRow = new(@"^\s*\|.*\|\s*$", RegexOptions.Multiline);
        static readonly Regex Image = new(@"!\[([^\]]*)\]\([^)]*\)");
        /// <summary>
        /// Image runs first: otherwise this pattern would match an image's bracket part and leave a
        /// stray "!" before the alt text.
        /// </summary>
        static readonly Regex Link = new(@"\[([^\]]*)\]\([^)]*\)");
        static readonly Regex InlineCode = new(@"`([^`\n]*)`");
        static readonly Regex HtmlTag = new(@"<[^>\n]+>");
        static readonly Regex Heading = new(@"^\s{0,3}#{1,6}\s+(.*)$", RegexOptions.Multiline);
        static readonly Regex Bullet = new(@"^\s*(?:[-*+]|\d+[.)])\s+", RegexOptions.Multiline);
        static readonly Regex BlockQuote = new(@"^\s*>\s?", RegexOptions.Multiline);
        /// <summary>
        /// The \1 backreference makes the closing marker match the opening one. The lookarounds
        /// require non-space next to each marker, so "a * b" and snake_case-style spacing are not
        /// treated as emphasis.
        /// </summary>
        static readonly Regex Emphasis = new(@"(\*\*|__|\*|_|~~|==|\+\+|\^)(?=\S)(.+?)(?<=\S)\1");
        static readonly Regex Rule = new(@"^\s*(?:-{3,}|\*{3,}|_{3,})\s*$", RegexOptions.Multiline);

        // Razor, for a story authored as a component rather than Markdown.
        static readonly Regex RazorComment = new(@"@\*.*?\*@", RegexOptions.Singleline);
        static readonly Regex RazorDirective = new(
            @"^\s*@(?:page|using|inject|implements|rendermode|attribute|layout|inherits|namespace)\b.*$",
            RegexOptions.Multiline);
        static readonly Regex RazorCodeBlock = new(@"^@code\s*\{.*", RegexOptions.Singleline | RegexOptions.Multiline);
        /// <summary>
        /// A doubled "" inside the string is an escaped quote; the caller turns it back into one.
        /// </summary>
        static readonly Regex VerbatimString = new(@"@""((?:[^""]|"""")*)""");
        /// <summary>
        /// Handles one level of nested parentheses in @( ... ); deeper nesting ends the match
        /// early.
        /// </summary>
        static readonly Regex RazorExpression = new(@"@\((?:[^()]|\([^()]*\))*\)|@[A-Za-z_][\w.]*");
        static readonly Regex RazorBlockTag = new(
            @"</?(?:br|p|div|li|ul|ol|h[1-6]|MudText|MudPaper|MudContainer|CenteredLayout)\b[^>]*>",
            RegexOptions.IgnoreCase);
        static readonly Regex AnyTag = new(@"<[^>]+>");
        static readonly Regex Spaces = new(@"\s+");

        /// <summary>
        /// Takes every character up to the next whitespace, so trailing punctuation goes with the
        /// URL.
        /// </summary>
        static readonly Regex BareUrl = new(@"\bhttps?://\S+");

        /// <summary>
        /// The visible prose of a Markdown source: formatting glyphs and code removed, links
        /// and images reduced to their text.
        /// </summary>
        public static string Plain(string markdown) {
            var text = (markdown ?? string.Empty).Replace("\r\n", "\n");
            // Fenced code goes first, so the inline and emphasis patterns never see code text.
            text = FencedCode.Replace(text, "");
            text = TableRow.Replace(text, "");
            text = Rule.Replace(text, "");
            text = Image.Replace(text, "$1");
            text = Link.Replace(text, "$1");
            text = InlineCode.Replace(text, "$1");
            // Runs after link and image reduction, and the newline exclusion keeps one tag match
            // inside a single line.
            text = HtmlTag.Replace(text, "");
            text = Heading.Replace(text, "$1");
            text = Bullet.Replace(text, "");
            text = BlockQuote.Replace(text, "");
            text = Emphasis.Replace(text, "$2");
            // Each pass strips one layer, so deeper nesting than two layers keeps its inner
            // markers.
            text = Emphasis.Replace(text, "$2"); // a second pass for nested ***bold italic*** pairs

            // Trimmed lines, blank ones dropped.
            var lines = text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0);
            return string.Join("\n", lines);
        }

        /// <summary>
        /// The prose an instructor reviews: <see cref="Plain"/> without the heading lines,
        /// keeping only the lines that read as prose.
        /// <para>
        /// A heading is a label, not prose, so the exclusion is structural — drop exactly the
        /// lines <c>#</c> marked, rather than infer them back from their size.
        /// </para>
        /// </summary>
        public static string ForReview(string markdown) {
            var text = (markdown ?? string.Empty).Replace("\r\n", "\n");
            // Headings are removed before Plain runs; otherwise Plain would keep their text as
            // ordinary lines.
            text = Heading.Replace(text, "");
            // IsProseLine decides which lines count as prose for review.
            var lines = Plain(text).Split('\n').Where(IsProseLine);
            return string.Join("\n", lines);
        }

        /// <summary>
        /// The prose a Razor file says in its own voice — element text and the verbatim
        /// strings of its <c>@code</c> block. Comments, directives, expressions, tags and the
        /// rest of the code are skipped: they are runnable, not written.
        /// </summary>
        public static string FromRazor(string razor) {
            var text = (razor ?? string.Empty).Replace("\r\n", "\n");
            text = RazorComment.Replace(text, "");

            // The verbatim strings in a @code block are what the learner reads.
            var inCode = new List<string>();
            var code = RazorCodeBlock.Match(text);
            if (code.Success) {
                inCode.AddRange(VerbatimString.Matches(code.Value)
                               .Cast<Match>()
                               .Select(m => m.Groups[1].Value.Replace("\"\"", "\"").Trim()));
                // Cuts the markup down to what comes before @code, so the block's C# is never read
                // as element text.
                text = text[..code.Index];
            }

            text = RazorDirective.Replace(text, "");
            // Removed before tags, so an expression inside an attribute goes with it.
            text = RazorExpression.Replace(text, "");
            // Block tags become a sentinel before AnyTag strips the rest, so block boundaries
            // survive and inline tags join their text without a break.
            text = RazorBlockTag.Replace(text, "\u0002"); // paragraph break at block elements
            text = AnyTag.Replace(text, "");
            // Collapses newlines too, which is why paragraph breaks depend only on the sentinel.
            text = Spaces.Replace(text, " ");

            var lines = text.Split('\u0002').Select(p => p.Trim()).Where(p => p.Length > 0);
            // Element paragraphs come first, then the @code strings, with a blank line between
            // each.
            return string.Join("\n\n", lines.Concat(inCode.Where(m => m.Length > 0)));
        }

        /// <summary>Links reduced to their text and bare URLs removed.</summary>
        public static string WithoutLinkTargets(string markdown)
            => BareUrl.Replace(Link.Replace(markdown ?? string.Empty, "$1"), "");

        /// <summary>
        /// Prose only — a fenced code block is reduced to its line breaks, table rows are
        /// dropped, links are reduced to their text, and every character of an inline code
        /// span is replaced by a space.
        /// </summary>
        public static string ProseOnly(string markdown) {
            var text = (markdown ?? string.Empty).Replace("\r\n", "\n");
            // Keeps the same number of newlines so line numbers after a code block still line up
            // with the source (see LineOf).
            text = FencedCode.Replace(text, m => new string('\n', m.Value.Count(c => c == '\n')));
            text = TableRow.Replace(text, "");
            text = Link.Replace(text, "$1");
            // Replaced with spaces of the same length so character offsets into the result match
            // the source.
            text = InlineCode.Replace(text, m => new string(' ', m.Length));
            return text;
        }

        static readonly Regex Abbreviation = new(
            @"\b(?:e\.g|i\.e|vs|etc|Mr|Mrs|Dr|St|No|approx|min|max)\.",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// A break is whitespace after . ! ? or … (optionally followed by closing brackets or
        /// quotes) and before an opening bracket, quote, capital or digit. So "e.g. the" never
        /// splits, but "Dr. Smith" would if it weren't masked.
        /// </summary>
        static readonly Regex SentenceEnd = new(@"(?<=[.!?…][\)\]""']*)\s+(?=[\(""'A-Z0-9])");

        /// <summary>
        /// Sentences, split on terminal punctuation followed by a capital — close enough to
        /// punkt for cadence statistics, which rank sentence lengths rather than segment them
        /// exactly. Dashes and labels ("Listen, then copy: …") do not split, because the next
        /// word is lowercase.
        /// </summary>
        public static List<string> Sentences(string plain) {
            var result = new List<string>();
            foreach (var paragraph in (plain ?? string.Empty).Split('\n')) {
                var masked = Abbreviation.Replace(paragraph, m => m.Value.Replace('.', '\u0001'));
                foreach (var raw in SentenceEnd.Split(masked)) {
                    var s = raw.Replace('\u0001', '.').Trim();
                    // Drops fragments such as a lone "…" that hold no word, so no sentence has
                    // length 0 and the average stays above 0.
                    if (s.Length > 0 && Words(s).Count > 0) result.Add(s);
                }
            }
            return result;
        }

        /// <summary>
        /// ASCII letters only, so an accented letter ends the word; Spanish uses SpanishWordRegex
        /// instead.
        /// </summary>
        static readonly Regex WordRegex = new(@"[A-Za-z0-9][A-Za-z0-9'’\-]*");
        static readonly Regex VowelGroup = new(@"[aeiouy]+");
        /// <summary>
        /// Marks io/ia pairs said as two syllables, except before the listed endings such as -ion
        /// and -ial.
        /// </summary>
        static readonly Regex Diphthong = new(@"i[ao](?!n$|ns$|nal|l$|ls$|u)"); // "io" in "radio", "ion"

        public static List<string> Words(string text) => WordRegex.Matches(text ?? string.Empty)
            .Cast<Match>().Select(m => m.Value).ToList();

        static bool IsVowel(char c) => "aeiouy".IndexOf(c) >= 0;

        static readonly Regex SpanishWordRegex = new(@"[\p{L}0-9][\p{L}0-9'’\-]*");

        /// <summary>Words in the prose's own language.</summary>
        public static List<string> Words(string text, ProseLocale locale)
            => locale == ProseLocale.Spanish
                ? SpanishWordRegex.Matches(text ?? string.Empty).Cast<Match>().Select(m => m.Value).ToList()
                : Words(text);

        static readonly Regex SpanishAbbreviation = new(
            @"\b(?:p\.\s?ej|etc|Sr|Sra|Dr|Dra|núm|pág|aprox|máx|mín)\.",
            RegexOptions.IgnoreCase);
        /// <summary>
        /// Also allows « ¿ ¡ and any uppercase letter to start the next sentence, so "¿Listo?"
        /// begins a new one.
        /// </summary>
        static readonly Regex SpanishSentenceEnd = new(@"(?<=[.!?…][\)\]""'»]*)\s+(?=[\(""'«¿¡\p{Lu}0-9])");

        /// <summary>Sentences in the prose's own language — split on Spanish terminal punctuation.</summary>
        public static List<string> Sentences(string plain, ProseLocale locale) {
            if (locale != ProseLocale.Spanish) return Sentences(plain);

            var result = new List<string>();
            foreach (var paragraph in (plain ?? string.Empty).Split('\n')) {
                var masked = SpanishAbbreviation.Replace(paragraph, m => m.Value.Replace('.', '\u0001'));
                foreach (var raw in SpanishSentenceEnd.Split(masked)) {
                    var s = raw.Replace('\u0001', '.').Trim();
                    if (s.Length > 0 && Words(s, locale).Count > 0) result.Add(s);
                }
            }
            return result;
        }

        /// <summary>Syllables in a word, language-specific.</summary>
        public static int Syllables(string word, ProseLocale locale)
            => locale == ProseLocale.Spanish ? SpanishSyllables(word) : Syllables(word);

        /// <summary>
        /// Includes accented vowels and ü so that "pingüino" keeps its vowel groups.
        /// </summary>
        static bool IsSpanishVowel(char c) => "aeiouáéíóúü".IndexOf(c) >= 0;

        /// <summary>The first words of a prose in its own language.</summary>
        public static string FirstWords(string plain, int count, ProseLocale locale)
            => locale == ProseLocale.Spanish
                ? string.Join(" ", Words(plain, locale).Take(count))
                : FirstWords(plain, count);

        /// <summary>
        /// The first words of a prose — a story's opening, as a reviewer reads it.
        /// </summary>
        public static string FirstWords(string plain, int count) {
            var first = new StringBuilder();
            int n = 0;
            foreach (Match m in WordRegex.Matches(plain ?? string.Empty)) {
                // The count is checked before each append, so exactly count words are returned, or
                // fewer if the text is short.
                if (n++ >= count) break;
                first.Append(m.Value).Append(' ');
            }
            return first.ToString().Trim();
        }

        /// <summary>
        /// Lowercase, single-spaced, with curly quotes straightened and sharps and flats
        /// spelled out — for matching prose against names.
        /// </summary>
        public static string Normalize(string text) {
            // A sharp or flat, as a symbol or a plain #, becomes its word.
            var lowered = (text ?? string.Empty).ToLowerInvariant()
                .Replace('’', '\'').Replace('‘', '\'')
                .Replace('“', '"').Replace('”', '"')
                .Replace("♯", " sharp").Replace("♭", " flat")
                .Replace("#", " sharp ");
            var letters = new StringBuilder(lowered.Length);
            bool space = false;
            foreach (char c in lowered) {
                // Apostrophes, slashes, dots, colons and hyphens stay inside a word.
                if (char.IsLetterOrDigit(c) || c == '\'' || c == '/' || c == '.' || c == ':' || c == '-')
                {
                    letters.Append(c);
                    space = false;
                } else if (!space) { letters.Append(' '); space = true; }
            }
            return letters.ToString().Trim();
        }

        /// <summary>
        /// Lowercase, single-spaced, with music symbols in their plain-text spelling —
        /// ♯ as #, ♭ as b, ° as dim — so chord names can be matched.
        /// </summary>
        public static string NormalizeSymbols(string text) {
            var s = (text ?? string.Empty).ToLowerInvariant()
                .Replace('’', '\'')
                .Replace("♯", "#").Replace("♭", "b").Replace("°", "dim");
            var letters = new StringBuilder(s.Length);
            bool space = false;
            foreach (char c in s) {
                if (char.IsLetterOrDigit(c) || c == '#' || c == '\'') {
                    letters.Append(c);
                    space = false;
                } else if (!space) { letters.Append(' '); space = true; }
            }
            return letters.ToString().Trim();
        }

        /// <summary>
        /// Line numbers start at 1. An index past the end counts all newlines, and an index ≤ 0
        /// gives 1.
        /// </summary>
        public static int LineOf(string text, int index) {
            int line = 1;
            for (int i = 0; i < index && i < text.Length; i++)
                if (text[i] == '\n') line++;
            return line;
        }

        static void Flush(ref Run run) {
            // A non-empty run adds at least 1 to count, or more if strong is larger; then the run
            // resets.
            if (run.run > 0) run.count += Math.Max(1, run.strong);
            run.run = 0;
            run.strong = 0;
        }

        struct Run { public int run; public int count; public int strong; }
    }
}
