using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Veldetro.Core.WebPages.Authoring {
    /// <summary>
    /// Cadence and reading statistics for prose — the counts behind a reading-level summary and
    /// behind the per-story cards an instructor reviews (word count, sentence cadence, readability).
    /// A pure function of its text, so it reruns on every review.
    /// <para>
    /// <b>The cadence reading.</b> "Robot-like" writing is uniform, not merely complicated: every
    /// sentence the same length, the same shape. So <see cref="Burstiness"/> — how far sentence
    /// lengths spread around their mean — is a reading in its own right, deliberately separate
    /// from <see cref="SentenceCount"/>: a very short narration is often short <i>and</i> flat, and
    /// that is a finding, not a conclusion.
    /// </para>
    /// </summary>
    public class ProseMetrics {
        /// <summary>
        /// Counts a sentence once however many passive pairs it holds, so PassiveRatio is a share
        /// of sentences, never above 1. An optional -ly adverb may sit between the auxiliary and
        /// the participle, so "was quickly built" matches.
        /// </summary>
        static readonly Regex Passive = new(
            @"\b(?:am|is|are|was|were|be|been|being)\s+(?:\w+ly\s+)?(?:\w+ed|\w+en|built|made|held|kept|sent|set|put|read|hit|shown|known|seen|done|gone|taken|given|found|left|lost|met|paid|said|sold|told|thought|understood|won|written|worn)\b",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// WordCount, SentenceCount and SyllableCount all come from the same sentence split, so
        /// words outside any kept sentence are never counted.
        /// </summary>
        public int WordCount { get; private set; }
        public int SentenceCount { get; private set; }
        /// <summary>
        /// Counted from raw newline-separated lines of the input, not from the sentence split, so a
        /// paragraph with no words still counts.
        /// </summary>
        public int ParagraphCount { get; private set; }
        public int SyllableCount { get; private set; }

        public double AvgSentenceLength { get; private set; }

        /// <summary>Standard deviation of sentence length, in words — the spread reading.</summary>
        public double SentenceLengthStdDev { get; private set; }

        /// <summary>
        /// Sentence-length spread relative to its own mean. 0 is metronomic — every sentence
        /// the same length. Unitless, so it reads the same of a 40-word paragraph as a 4,000-word piece.
        /// </summary>
        public double Burstiness { get; private set; }

        /// <summary>Words in the longest sentence — a ceiling, not an average.</summary>
        public int LongestSentence { get; private set; }

        /// <summary>Flesch Reading Ease, 0–100 (higher is easier).</summary>
        public double FleschReadingEase { get; private set; }

        /// <summary>Flesch-Kincaid US grade level.</summary>
        public double FleschKincaidGrade { get; private set; }

        /// <summary>Share of words with at least <see cref="LongWordSyllables"/> syllables.</summary>
        public double LongWordRatio { get; private set; }

        /// <summary>Share of sentences that look passive voice.</summary>
        public double PassiveRatio { get; private set; }

        /// <summary>Share of sentences asking a question.</summary>
        public double QuestionRatio { get; private set; }

        /// <summary>Fernández-Huerta score (Spanish), 0–100, higher is easier.</summary>
        public double FernandezHuerta { get; private set; }

        /// <summary>
        /// Chooses which of FernandezHuerta or FleschReadingEase is filled in; the other stays 0.
        /// </summary>
        public ProseLocale Locale { get; private set; }

        /// <summary>The score for this text's language: Fernández-Huerta for Spanish, Flesch otherwise.</summary>
        public double Readability => Locale == ProseLocale.Spanish ? FernandezHuerta : FleschReadingEase;

        /// <summary>Passive-voice pattern for Spanish — a past participle after a form of "ser".</summary>
        static readonly Regex SpanishPassive = new(
            @"\b(?:es|son|fue|fueron|era|eran|será|serán|sido|ser|siendo)\s+(?:\p{L}+mente\s+)?(?:\p{L}+(?:ado|ada|ados|adas|ido|ida|idos|idas)|escrit[oa]s?|hech[oa]s?|dich[oa]s?|puest[oa]s?|vist[oa]s?|abiert[oa]s?|cubiert[oa]s?)\b",
            RegexOptions.IgnoreCase);

        /// <summary>Syllables at which an English word is long — four in Spanish, where three is routine.</summary>
        public static int LongWordSyllables(ProseLocale locale) => locale == ProseLocale.Spanish ? 4 : 3;

        /// <summary>
        /// English by default, so callers without a language get the Flesch readings.
        /// </summary>
        public static ProseMetrics Compute(string plain) => Compute(plain, ProseLocale.English);

        public static ProseMetrics Compute(string plain, ProseLocale locale) {
            // Locale is set before any early return, so Readability picks the right field even for
            // empty text.
            var m = new ProseMetrics { Locale = locale };
            var text = plain ?? string.Empty;

            var sentences = ProseText.Sentences(text, locale);
            var sentenceLengths = sentences.Select(s => ProseText.Words(s, locale).Count).ToList();
            var words = sentences.SelectMany(s => ProseText.Words(s, locale)).ToList();

            // Counts non-blank lines; Plain and ForReview output puts one paragraph per line.
            m.ParagraphCount = text.Split('\n').Count(l => l.Trim().Length > 0);
            m.SentenceCount = sentences.Count;
            m.WordCount = words.Count;
            m.SyllableCount = words.Sum(w => ProseText.Syllables(w, locale));

            // Empty or wordless text returns here with every ratio and score at 0, which avoids
            // dividing by zero below.
            if (m.SentenceCount == 0 || m.WordCount == 0) return m;

            // For example, 30 words in 3 sentences gives 10.0.
            m.AvgSentenceLength = (double)m.WordCount / m.SentenceCount;

            // Spread around the mean — the same squared differences variance and
            // standard deviation are built from.
            double variance = sentenceLengths.Sum(l => (l - m.AvgSentenceLength) * (l - m.AvgSentenceLength))
                              / m.SentenceCount;
            // Population deviation, divided by the sentence count rather than count - 1, so a
            // single sentence gives 0, not NaN.
            m.SentenceLengthStdDev = Math.Sqrt(variance);
            // AvgSentenceLength is at least 1 here, so there is no division by zero. For example,
            // lengths 5 and 15 give mean 10, deviation 5 and burstiness 0.5.
            m.Burstiness = m.SentenceLengthStdDev / m.AvgSentenceLength;
            // Safe to call Max because the guard above ensures at least one sentence.
            m.LongestSentence = sentenceLengths.Max();

            // For example, 45 syllables over 30 words gives 1.5.
            double syllablesPerWord = (double)m.SyllableCount / m.WordCount;
            int longWord = LongWordSyllables(locale);
            m.LongWordRatio = (double)words.Count(w => ProseText.Syllables(w, locale) >= longWord)
                              / m.WordCount;
            // Only a trailing "?" counts; the opening "¿" of a Spanish question is not looked at.
            m.QuestionRatio = (double)sentences.Count(s => s.TrimEnd().EndsWith("?"))
                              / m.SentenceCount;

            if (locale == ProseLocale.Spanish) {
                // Fernández-Huerta — Flesch's coefficients are fitted to English and don't hold here.
                m.FernandezHuerta = 206.84 - 60.0 * syllablesPerWord - 1.02 * m.AvgSentenceLength;
                // Only the Spanish pattern is tried here; the English one never runs on Spanish
                // text.
                m.PassiveRatio = (double)sentences.Count(s => SpanishPassive.IsMatch(s)) / m.SentenceCount;
            } else {
                // With 10 words per sentence and 1.5 syllables per word this gives 206.835 − 10.15
                // − 126.9 ≈ 69.8. It is not clamped, so very easy or very dense text can fall
                // outside 0–100.
                m.FleschReadingEase = 206.835 - 1.015 * m.AvgSentenceLength - 84.6 * syllablesPerWord;
                // The same inputs give 3.9 + 17.7 − 15.59 ≈ 6.0.
                m.FleschKincaidGrade = 0.39 * m.AvgSentenceLength + 11.8 * syllablesPerWord - 15.59;
                m.PassiveRatio = (double)sentences.Count(s => Passive.IsMatch(s)) / m.SentenceCount;
            }
            return m;
        }

        /// <summary>A one-line summary, enough to compare two drafts at a glance.</summary>
        public override string ToString()
            => $"{WordCount} words, {SentenceCount} sentences (avg {AvgSentenceLength:F1}, longest {LongestSentence}, burstiness {Burstiness:F2}), " +
               (Locale == ProseLocale.Spanish
                   ? $"Fernández-Huerta {FernandezHuerta:F0}, passive {PassiveRatio:P0}, long words {LongWordRatio:P0}"
                   : $"Flesch {FleschReadingEase:F0}, grade {FleschKincaidGrade:F1}, passive {PassiveRatio:P0}, long words {LongWordRatio:P0}");
    }
}
