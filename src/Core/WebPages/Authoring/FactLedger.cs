namespace Veldetro.Core.WebPages.Authoring;

using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Model: The salient facts a page states.
///
/// A link, a number, a path, a term, a name — each one is something the page
/// asserts, and each is a place a rewrite can lose without anyone noticing. The
/// ledger reads them out of both languages by the same rules, so the two can be
/// compared fact for fact.
///
/// None of this aims at making the two versions look alike. It decides, for each
/// fact the original states, whether the rewrite still states it.
/// </summary>
public static class FactLedger
{
    #region Regexes

    /// <summary>
    /// A fence runs from a line opening with three backticks to the next line that is only three
    /// backticks; Singleline lets the lazy body cross line breaks, so two fences on a page never
    /// merge into one.
    /// </summary>
    private static readonly Regex FencedCode = new(
        @"^```.*?^```[ \t]*$",
        RegexOptions.Singleline | RegexOptions.Multiline);

    /// <summary>
    /// The lookbehind skips images; group 1 is the address alone, with any quoted title after it
    /// left out.
    /// </summary>
    private static readonly Regex LinkRx = new(
        @"(?<!!)\[[^\]]*\]\(([^)\s]+)(?:\s+""[^""]*"")?\)");

    private static readonly Regex CodeRx = new(@"`([^`\n]+)`");

    private static readonly Regex LabelRx = new(@"\*\*([^*\n]+)\*\*");

    /// <summary>
    /// A number glued to a word, path, version or time on its left or right is not taken, so "v2"
    /// or "a/3" yields nothing; "1.5", "3,000" and "4:30" each stay one number.
    /// </summary>
    private static readonly Regex NumberRx = new(
        @"(?<![\w/.:-])(\d+(?:[.,:]\d+)*)(?![\w/-]|\.\w)");

    private static readonly Regex ListMarker = new(@"^\s*\d+[.)]\s", RegexOptions.Multiline);

    private static readonly Regex TableRow = new(@"^\s*\|(.*)\|\s*$", RegexOptions.Multiline);

    private static readonly Regex TableSeparator = new(@"^[\s|:-]+$");

    private static readonly Regex HeadingLine = new(@"^\s{0,3}#{1,6}\s+.*$", RegexOptions.Multiline);

    #endregion

    #region Heuristics

    // A run of capitalised words is a term or a name, unless it opens a sentence,
    // a list item, a quote, a heading or a table cell.
    private static readonly Regex TermRx = new(
        @"(?<![.!?]\s|^|\n|[-*]\s|\d[.)]\s|>\s|#+\s|\|\s*)(?<=\s|\()(" +
        @"(?:[A-Z][A-Za-z0-9\-]*|[A-Z]{2,}[A-Za-z0-9\-]*)" +
        @"(?:[ \t]+(?:[A-Z][A-Za-z0-9\-]*|[A-Z]{2,}[A-Za-z0-9\-]*))*)",
        RegexOptions.Multiline);

    // Table cells that only mark a yes, a no or a dash assert nothing of their own.
    private static readonly HashSet<string> GenericCells = new(System.StringComparer.OrdinalIgnoreCase)
    {
        "yes", "no", "ok", "n/a", "—", "-", "–", "✓", "✗", "x",
    };

    /// <summary>
    /// Note letters and the solfège names a Spanish page uses for them, so the
    /// two ledgers meet.
    /// </summary>
    private static readonly Dictionary<string, string> SolfegeLetters = new(System.StringComparer.Ordinal)
    {
        ["C"] = "Do", ["D"] = "Re", ["E"] = "Mi",   ["F"] = "Fa",
        ["G"] = "Sol", ["A"] = "La", ["B"] = "Si",
    };

    private static readonly HashSet<string> Ignored = new(System.StringComparer.OrdinalIgnoreCase)
    {
        "I", "You", "Your", "It", "The", "A", "An", "If", "When", "Then", "There",
        "This", "That", "These", "Those", "Yes", "No", "Coming", "Short", "Two",
        "One", "Many", "Some", "Most", "Every", "Each", "Here", "Now", "Also",
        "But", "And", "Or", "So",
    };

    #endregion

    #region Extraction

    /// <summary>
    /// The most words a bolded label may have to count as a fact.
    /// </summary>
    public const int MaxLabelWords = 6;

    /// <summary>
    /// Challenge: A page's salient facts.
    ///
    /// A link, a number, a code span, a bolded label, a table cell, a term, a name.
    /// Cells that only mark a yes, a no or a dash are not counted as facts.
    /// </summary>
    public static List<Fact> Extract(string markdown)
    {
        // A null page gives an empty ledger; CRLF is folded first so every later pattern that
        // anchors on "\n" or "$" sees one line break.
        var md = markdown ?? string.Empty;
        md = md.Replace("\r\n", "\n");

        // Fenced code is blanked down to its line breaks, so the prose tests never
        // see inside a fence and line numbers stay true.
        var withoutCode = FencedCode.Replace(md, m =>
            new string('\n', m.Value.Count(c => c == '\n')));
        var facts = new List<Fact>();

        void Add(FactKind kind, string display, int index)
        {
            // Links and code keep their text exactly; every other kind loses trailing punctuation,
            // so "Tempo:" and "Tempo" are one fact.
            if (kind != FactKind.Link && kind != FactKind.Code)
                display = display.Trim().TrimEnd(':', '.', ',', ';', ' ');
            var value = kind == FactKind.Link
                ? NormalizeLink(display)
                : ProseText.Normalize(display).TrimEnd('.', ':');
            if (value.Length == 0) return;
            // A single letter or a common word is not a term.
            if (kind == FactKind.Term && (value.Length < 2 || Ignored.Contains(display))) return;
            // Duplicates are dropped by kind and value, so the first occurrence gives the fact its
            // line.
            if (facts.Any(f => f.Kind == kind && f.Value == value)) return;
            facts.Add(new Fact
            {
                Kind    = kind,
                Value   = value,
                Display = display.Trim(),
                Line    = ProseText.LineOf(withoutCode, index),
            });
        }

        foreach (Match m in LinkRx.Matches(withoutCode))
            Add(FactKind.Link, m.Groups[1].Value, m.Index);

        foreach (Match m in CodeRx.Matches(withoutCode))
            Add(FactKind.Code, m.Groups[1].Value, m.Index);

        foreach (Match m in LabelRx.Matches(withoutCode))
        {
            var label = m.Groups[1].Value.Trim();
            // A bold run with more than six words, or one ending in a full stop or comma, reads as
            // emphasised prose rather than a label.
            if (ProseText.Words(label).Count <= MaxLabelWords &&
                !label.EndsWith(".") && !label.EndsWith(","))
                Add(FactKind.Label, label, m.Index);
        }

        var prose = ProseText.ProseOnly(withoutCode);

        // List numbers are blanked to spaces of the same length so "1. " is never counted as a
        // number and match indexes still map to the right line.
        prose = ListMarker.Replace(prose, m => new string(' ', m.Length));

        foreach (Match m in NumberRx.Matches(prose))
            Add(FactKind.Number, m.Groups[1].Value, m.Index);

        // Table rows are read from the text with fences blanked but before prose filtering, so
        // cells are found even where the prose pass would drop the row.
        foreach (Match m in TableRow.Matches(withoutCode))
        {
            // The row of dashes and colons under a header holds no cells.
            if (TableSeparator.IsMatch(m.Groups[1].Value)) continue;
            foreach (var cell in m.Groups[1].Value.Split('|'))
            {
                var c = cell.Trim().Trim('*', '_');
                if (c.Length > 1 && !GenericCells.Contains(c))
                    Add(FactKind.Cell, c, m.Index);
            }
        }

        // Headings are blanked only for the term pass; numbers in a heading were already taken
        // above.
        var separated = HeadingLine.Replace(prose, m => new string(' ', m.Length));

        foreach (Match m in TermRx.Matches(separated))
        {
            var term = m.Groups[1].Value.Trim();
            if (term.Length == 0) continue;
            // A run holding an all-caps word of two or more characters, such as an acronym, is
            // kept; otherwise a lone word is dropped when it is in Ignored.
            if (term.Any(char.IsUpper) && term.Split(' ').Any(w => w.Length >= 2 && w.All(ch => char.IsUpper(ch) || char.IsDigit(ch) || ch == '-')))
                Add(FactKind.Term, term, m.Index);
            else if (term.Split(' ').Length != 1 || !Ignored.Contains(term))
                Add(FactKind.Term, term, m.Index);
        }

        return facts;
    }

    #endregion

    #region Comparison

    /// <summary>
    /// Challenge: The facts of the original that the rewrite does not state.
    ///
    /// This is the check the heuristic is reaching for. A term that appears in the
    /// original and not in the rewrite is how a section disappears between the
    /// languages; a number or a path that vanishes is how a claim is lost.
    /// </summary>
    public static List<Fact> Missing(IEnumerable<Fact> before, string afterMarkdown)
    {
        // The rewrite is searched both raw, for links and code, and normalised, for prose facts,
        // so each kind is matched the way it was extracted.
        var md         = (afterMarkdown ?? string.Empty).Replace("\r\n", "\n");
        var normalized = ProseText.Normalize(md);
        var links      = new HashSet<string>(
            LinkRx.Matches(md).Cast<Match>().Select(m => NormalizeLink(m.Groups[1].Value)));

        return before
            .Where(f => !IsPresent(f, md, normalized, links))
            .ToList();
    }

    /// <summary>
    /// Challenge: The facts both pages state, compared the way their languages are.
    ///
    /// A Spanish link is the same fact. A Spanish page and an English page point at
    /// each other's translation of the same address, so the ledger translates the
    /// address its own way before it looks: the target is cut, the path is
    /// translated, and the link is asked for again. A bare "#target" is a link too,
    /// but it has no address to translate — it is skipped.
    ///
    /// The gloss is the same one by which note letters are matched to their
    /// names: Mi, Si, Do, Re, Fa, Sol and La. A Spanish page names a note or a
    /// degree Mi or Fa where the English one keeps the initial, without changing
    /// what the page states.
    /// </summary>
    public static List<Fact> MissingInTwin(
        IEnumerable<Fact> english,
        string spanishMarkdown,
        IReadOnlyDictionary<string, string>? glossary)
    {
        var markdown   = (spanishMarkdown ?? string.Empty).Replace("\r\n", "\n");
        var normalized = ProseText.Normalize(markdown);
        var links      = new HashSet<string>(
            LinkRx.Matches(markdown).Cast<Match>().Select(m => NormalizeLink(m.Groups[1].Value)));

        // Letters are seeded first and the caller's glossary written after, so a glossary entry
        // overrides a solfège name for the same key.
        var glosses = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
        foreach (var g in SolfegeLetters)
            glosses[g.Key] = g.Value;
        if (glossary != null)
            foreach (var g in glossary)
                glosses[g.Key.Trim()] = g.Value;

        var missing = new List<Fact>();
        foreach (var fact in english)
        {
            switch (fact.Kind)
            {
                case FactKind.Link:
                    // A link into the site may point at the Spanish twin of the
                    // same page.
                    if (fact.Display.TrimStart().StartsWith("#")) continue;
                    // The fragment is cut before looking up the twin, so "page#part" and
                    // "page#parte" still meet.
                    var place = fact.Value.Split('#')[0];
                    var twin  = Veldetro.Core.WebPages.Generators.LocaleTwins.SpanishFor(place.TrimStart('/'));
                    if (IsPresent(fact, markdown, normalized, links)) continue;
                    // Twin paths come back without the leading slash and normalised links keep it,
                    // hence the "/" added here.
                    if (twin != null && links.Any(l => l.Split('#')[0] == "/" + twin)) continue;
                    break;
                case FactKind.Number:
                // Numbers and code are compared as they stand; a gloss never stands in for them.
                case FactKind.Code:
                    if (IsPresent(fact, markdown, normalized, links)) continue;
                    break;
                default:
                    if (IsPresent(fact, markdown, normalized, links) ||
                        glosses.TryGetValue(fact.Display, out var gloss) &&
                        Contains(normalized, ProseText.Normalize(gloss).TrimEnd('.', ':'))) continue;
                    break;
            }
            missing.Add(fact);
        }
        return missing;
    }

    /// <summary>
    /// Challenge: Whether one fact is stated by a page, considered on its own.
    /// </summary>
    public static bool IsPresent(
        Fact fact,
        string afterMarkdown,
        string afterNormalized,
        HashSet<string> afterLinks)
    {
        switch (fact.Kind)
        {
            case FactKind.Link:
                return afterLinks.Contains(fact.Value) || afterMarkdown.Contains(fact.Display);
            case FactKind.Number:
                // Only a word character or a leading dot bounds the number here, so "12" is not
                // found inside "3.12" or "120".
                return Regex.IsMatch(
                    afterNormalized,
                    @"(?<![\w.])" + Regex.Escape(fact.Value) + @"(?![\w])");
            case FactKind.Code:
                // A span that loses its backticks still states the same fact.
                return afterMarkdown.Contains(fact.Display) || Contains(afterNormalized, fact.Value);
            default:
                return Contains(afterNormalized, fact.Value);
        }
    }

    private static bool Contains(string haystack, string value)
    {
        if (Regex.IsMatch(haystack, WholeWord(value)))
            return true;
        // One trailing "s" is added or removed, so "Scale" and "Scales" count as the same term;
        // this is the only plural form tried.
        var other = value.EndsWith("s")
            ? value[..^1]
            : value + "s";
        return Regex.IsMatch(haystack, WholeWord(other));
    }

    private static string WholeWord(string value)
        => @"(?<![\w'])" + Regex.Escape(value) + @"(?!\w)(?!'(?!s\b))";

    private static string NormalizeLink(string href)
    {
        // Anything after a double quote is a title and is cut off.
        var trimmed = href.Trim().Split('"')[0].Trim();
        // An absolute address keeps its case; any other link is compared without it.
        if (trimmed.StartsWith("http://") || trimmed.StartsWith("https://"))
            return trimmed.TrimEnd('/');
        return trimmed.ToLowerInvariant().TrimEnd('/');
    }

    #endregion
}
