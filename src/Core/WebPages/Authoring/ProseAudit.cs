/*
 * Reviews a Markdown page's prose and scores it. The plain text from ProseText.ForReview feeds
 * ProseMetrics and the sentence split, while ProseText.ProseOnly gives the text that filler words
 * are searched in and that source lines are counted against. The filler, long-sentence and
 * whole-text checks each add a finding to one ProseReport, and the score is worked out from that
 * report last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Veldetro.Core.WebPages.Authoring
{
    /// <summary>
    /// The prose review of a Markdown source: filler words a reader skims past, sentences too long
    /// to follow, and over the whole text a flat cadence, a hard read or a passive voice. Each
    /// finding costs the score; a report passes with no errors and a score of 80.
    /// </summary>
    public static class ProseAudit
    {
        /// <summary>
        /// Run itself adds only warnings, so this cost applies only to errors the report already
        /// counts.
        /// </summary>
        public const int ErrorCost = 20;
        public const int WarningCost = 5;
        /// <summary>Below this many sentences the whole-text readings are noise.</summary>
        public const int MinSentencesForCadence = 5;
        public const double MinBurstiness = 0.3;
        public const double MinReadability = 50;
        public const double MaxPassiveRatio = 0.25;

        static readonly string[] EnglishSlop =
        {
            "delve", "delves", "tapestry", "seamless", "seamlessly", "embark", "unlock", "unleash",
            "elevate", "leverage", "realm", "testament", "vibrant", "bustling", "intricate",
            "pivotal", "moreover", "furthermore", "game-changer", "harness", "showcase", "boasts",
            "in today's world", "dive into", "whether you're a", "look no further",
        };

        static readonly string[] SpanishSlop =
        {
            "sumérgete", "adéntrate", "fascinante", "apasionante", "sin duda alguna", "en el mundo de",
            "no busques más", "llevar al siguiente nivel", "desbloquea", "eleva", "además de todo",
        };

        /// <summary>
        /// The limit is exclusive: a 35-word English sentence passes and 36 words is flagged.
        /// </summary>
        public static int MaxSentenceWords(ProseLocale locale) => locale == ProseLocale.Spanish ? 40 : 35;

        /// <param name="allowed">Words on the filler list that this text may use, e.g. a term it
        /// defines.</param>
        public static ProseReport Run(string markdown, IEnumerable<string> allowed, ProseLocale locale)
        {
            var report = new ProseReport();
            var plain = ProseText.ForReview(markdown);
            report.Metrics = ProseMetrics.Compute(plain, locale);
            var prose = ProseText.ProseOnly(markdown);

            // A null allowed list exempts nothing; both sides go through ProseText.Normalize and
            // compare ordinally, so the allowed list matches however it is written.
            var exempt = new HashSet<string>((allowed ?? Enumerable.Empty<string>()).Select(ProseText.Normalize),
                StringComparer.Ordinal);
            foreach (var word in locale == ProseLocale.Spanish ? SpanishSlop : EnglishSlop)
            {
                if (exempt.Contains(ProseText.Normalize(word))) continue;
                // The lookarounds reject a letter or hyphen on either side, so "elevate" does not
                // match inside "elevated" or "pre-elevate", and "eleva" does not match "elevar".
                // The escaped phrase keeps its single spaces, so "dive  into" with two spaces is
                // not found. Each occurrence is a separate warning.
                foreach (Match m in Regex.Matches(prose, @"(?<![\p{L}\-])" + Regex.Escape(word) + @"(?![\p{L}\-])",
                             RegexOptions.IgnoreCase))
                    report.Findings.Add(new ProseFinding
                    {
                        Severity = ProseSeverity.Warn, Category = "slop-word", Line = ProseText.LineOf(prose, m.Index),
                        Message = "\"" + word + "\" is filler; say the thing itself", Excerpt = m.Value
                    });
            }

            var sentences = ProseText.Sentences(plain, locale);
            foreach (var sentence in sentences)
            {
                var words = ProseText.Words(sentence, locale);
                if (words.Count <= MaxSentenceWords(locale)) continue;
                report.Findings.Add(new ProseFinding
                {
                    Severity = ProseSeverity.Warn, Category = "long-sentence", Line = LineOf(prose, words),
                    Message = words.Count + " words in one sentence; split it",
                    Excerpt = string.Join(" ", words.Take(8)) + " …"
                });
            }

            var metrics = report.Metrics;
            // With fewer than five sentences none of the three whole-text checks runs, whatever
            // the metrics are.
            if (sentences.Count >= MinSentencesForCadence)
            {
                if (metrics.Burstiness < MinBurstiness)
                    Whole(report, "cadence", $"sentence lengths barely vary (burstiness {metrics.Burstiness:F2}); mix short and long");
                if (metrics.Readability < MinReadability)
                    Whole(report, "readability", $"readability {metrics.Readability:F0} is under {MinReadability:F0}; use shorter words and sentences");
                // The limit is exclusive: a ratio of exactly 0.25 passes.
                if (metrics.PassiveRatio > MaxPassiveRatio)
                    Whole(report, "passive", $"{metrics.PassiveRatio:P0} of sentences are passive; say who does what");
            }

            // Every finding here is a warning worth 5, so four findings give 100 − 20 = 80 and
            // five give 75. The floor keeps 21 or more findings at 0 rather than below it.
            report.Score = Math.Max(0, 100 - ErrorCost * report.Errors - WarningCost * report.Warnings);
            return report;
        }

        /// <summary>
        /// These findings cover the whole text, so they set no Line.
        /// </summary>
        static void Whole(ProseReport report, string category, string message)
            => report.Findings.Add(new ProseFinding { Severity = ProseSeverity.Warn, Category = category, Message = message });

        /// <summary>The source line a sentence starts on, found by its first words; 0 when not found.</summary>
        static int LineOf(string prose, List<string> words)
        {
            // \W+ between the escaped words lets the lead match across punctuation or a line
            // break, as in "Play it, then".
            var lead = string.Join(@"\W+", words.Take(4).Select(Regex.Escape));
            // This match is case-sensitive and takes the first hit, so a sentence whose opening
            // words appear earlier gets the earlier line.
            var m = Regex.Match(prose, lead);
            return m.Success ? ProseText.LineOf(prose, m.Index) : 0;
        }
    }
}
