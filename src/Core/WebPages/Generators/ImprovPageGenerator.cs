/*
 * Builds the improv section of the site: one piano page per catalog exercise, one redirecting
 * parent page per exercise, and one hub page. Generate reads the keyword CSV once and indexes the
 * improv scores by id. It then matches each catalog entry to its score and builds its pages,
 * adding the hub last. Keywords come from Choose, which either reuses an existing page's keyword
 * file or ranks CSV candidates and claims a primary keyword in the shared context. Claims persist
 * across calls, so build order decides which page wins a contested keyword. A catalog entry with
 * no score, or a page with no unowned keyword, aborts generation with an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IZ.Core.Utils;
using Veldetro.Core.Grading.Improv;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Seeds.Exercises;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Sounds.Patterns;
using static Veldetro.Core.TuneLib;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// Generates website pages for piano improvisation exercises from
    /// Veldetro.Core.Songs.Seeds.Exercises.ImprovSeed.Catalog
    /// (sheet-music/improv/*).
    ///
    /// Each track is its own landing page with its own keywords.
    /// </summary>
    public class ImprovPageGenerator : IWebPageGenerator
    {
        /// <summary>
        /// Every id here derives from this prefix: a score id s gives the parent
        /// "sheet-music/improv/s" and the page "sheet-music/improv/s/piano".
        /// </summary>
        public const string HubId = "sheet-music/improv";

        public string Name => "improv-pages";
        public bool RewritesItsPages => false;

        /// <summary>
        /// The CSV lives two directories above the web pages directory, under Docs/Plans/kw.
        /// GetFullPath resolves the ".." segments into an absolute path.
        /// </summary>
        static string KeywordsPath(string webPagesDir)
            => Path.GetFullPath(Path.Combine(webPagesDir, "..", "..", "Docs", "Plans", "kw", "keywords.csv"));

        public static string PageId(string scoreId) => $"{HubId}/{scoreId}/piano";
        public static string ParentId(string scoreId) => $"{HubId}/{scoreId}";

        public static IEnumerable<string> ParentIds()
        {
            // Derives parent ids from the catalog exactly as Generate does, so callers can list
            // the parents without building any page.
            return ImprovSeed.Catalog.Select(e => ParentId(ScoreStub.GetId(e.Title, e.Subtitle)));
        }

        public List<GeneratedWebPage> Generate(WebPageGeneratorContext context)
        {
            // The universe is read once and shared by every Choose call in this run, including the
            // hub's.
            var universe = KeywordCsv.Read(KeywordsPath(context.WebPagesDir));

            // Ordinal keys; if two stubs share an id, the later one overwrites the earlier.
            var scoresById = new Dictionary<string, Score>(StringComparer.Ordinal);
            foreach (var song in ExercisesSeed.Improv.Songs)
            {
                foreach (var scoreStub in song.Scores)
                    scoresById[scoreStub.Data.Id] = scoreStub.Data;
            }

            var generated = new List<GeneratedWebPage>();

            foreach (var exercise in ImprovSeed.Catalog)
            {
                var scoreId = ScoreStub.GetId(exercise.Title, exercise.Subtitle);
                // A catalog entry without a matching score stops the whole run rather than
                // skipping the page.
                if (!scoresById.TryGetValue(scoreId, out var score))
                    throw new InvalidOperationException($"Improv seed has no score {scoreId}");

                var page = ExercisePage(context, universe, exercise, score);
                generated.Add(page);

                // The parent is a real page that redirects to its practicable part.
                generated.Add(ParentStub(score.Id, page));
            }

            // The hub is added last, so its keyword choice sees every primary the exercise pages
            // have already claimed.
            generated.Add(Hub(context, universe));
            return generated;
        }

        /// <summary>
        /// The parent copies the part page's title and preview and only redirects to it; it carries
        /// no sections or keywords of its own.
        /// </summary>
        static GeneratedWebPage ParentStub(string scoreId, GeneratedWebPage part)
        {
            return new GeneratedWebPage
            {
                Id = ParentId(scoreId),
                Title = part.Title,
                Preview = part.Preview,
                RedirectToPath = part.Id
            };
        }

        // -------------------------------------------------------------
        // Exercise page.
        // -------------------------------------------------------------

        static GeneratedWebPage ExercisePage(WebPageGeneratorContext context, List<KeywordCandidate> universe,
            ImprovExercise exercise, Score score)
        {
            // Single throws unless exactly one part of the score is marked as the improv solo.
            var part = score.Parts.Single(p => p.IsImprovSolo);

            var pageId = PageId(score.Id);
            // Lower-cased key name; Rank passes it to IsKeyPhrase to look for "key of <token>" in
            // keywords.
            var keyToken = exercise.Key.ToString().ToLowerInvariant();
            // Picks one search term from the progression: JazzBlues gives "jazz", TwoFiveOne gives
            // "251", and any other progression gives "blues". requireAllContains is false, so Rank
            // scores a keyword when it is a hit on this term, a chord form or a tonic-chord
            // phrase.
            var contains = exercise.Progression == SongProgression.JazzBlues
                ? new[] { "jazz" }
                : exercise.Progression == SongProgression.TwoFiveOne
                    ? new[] { "251" }
                    : new[] { "blues" };

            var page = new GeneratedWebPage
            {
                Id = pageId,
                Title = $"{exercise.Title} ({exercise.Subtitle})",
                Preview = Preview(exercise),
                Keywords = Choose(context, universe, pageId, contains, keyToken, requireAllContains: false)
            };

            // The body teaches the changes, so there is something to read
            // without sound too.
            page.Sections.Add(new GeneratedSection
            {
                Slug = "changes",
                Heading = "The changes",
                Body = Intro(context, exercise, part)
            });

            // The slug embeds the part's PlayableId, tying this section to the solo part found
            // above; the heading is left empty.
            page.Sections.Add(new GeneratedSection
            {
                Slug = $"play-{part.PlayableId}",
                Heading = "",
                Body = "Improvise on the empty staff. The bass and the comping play with you, and the keys light the safe notes."
            });

            page.Relationships["Also on Chordzy"] = context.ExistingLinks(
                "exercises", "sheet-music/piano-chords",
                "sheet-music/piano-chords/c-major",
                "sheet-music/piano-chords/c-dominant-7th",
                "sheet-music/piano-chords/f-dominant-7th",
                "sheet-music/piano-chords/g-dominant-7th");

            return page;
        }

        // -------------------------------------------------------------
        // Hub: the improv landing page and sitemap entry
        // -------------------------------------------------------------

        static GeneratedWebPage Hub(WebPageGeneratorContext context, List<KeywordCandidate> universe)
        {
            var page = new GeneratedWebPage
            {
                Id = HubId,
                Title = "Piano improv exercises",
                Preview = "Improvise over a blues or a ii-V-I. Each track has a bass, comping chords, and an empty solo staff.",
                Keywords = Choose(context, universe, HubId, new[] { "piano", "chord", "progression" },
                    keyToken: null, requireAllContains: true)
            };

            page.Sections.Add(new GeneratedSection
            {
                Slug = "the-tracks",
                Heading = "The tracks",
                Body = HubBody(context)
            });

            page.Relationships["Also on Chordzy"] = context.ExistingLinks(
                "exercises", "sheet-music/piano-chords");

            return page;
        }

        /// <summary>
        /// Lists the catalog grouped by song title, in the order each title first appears. Each
        /// exercise links to its piano page when that page is published, and otherwise to the set's
        /// exercises page at the kebab-cased song title.
        /// </summary>
        static string HubBody(WebPageGeneratorContext context)
        {
            var sb = new StringBuilder();
            sb.Append("Each track is a short progression with a bass and comping already playing. ");
            sb.Append("Your staff is empty. Fit the chord in the bar, then the scale.\n\n");

            foreach (var group in ImprovSeed.Catalog.GroupBy(e => e.SongTitle))
            {
                sb.Append(group.Key).Append('\n');
                foreach (var exercise in group)
                {
                    var scoreId = ScoreStub.GetId(exercise.Title, exercise.Subtitle);
                    var pageId = PageId(scoreId);
                    var target = context.IsPublished(pageId)
                        ? pageId
                        : "exercises/" + StringUtils.ToKebabCase(exercise.SongTitle, true);
                    sb.Append($"- [{exercise.Title}, {exercise.Subtitle}](/{target}) at {Tempo(exercise.Bpm)} BPM\n");
                }
                sb.Append('\n');
            }

            // Trimming removes the blank line left after the last group, so the body ends with
            // exactly one newline.
            return sb.ToString().TrimEnd() + "\n";
        }

        static string Intro(WebPageGeneratorContext context, ImprovExercise exercise, ScorePart solo)
        {
            var sb = new StringBuilder();
            sb.Append(exercise.About)
              .Append(" The bass is ")
              .Append(exercise.Pattern.Name.ToLowerInvariant())
              .Append(" at ")
              .Append(Tempo(exercise.Bpm))
              .Append(" BPM.");
            if (exercise.Swing)
                sb.Append(" The off-beats sit late, in a shuffle.");
            sb.Append("\n\n");

            // The grader's own notion of a safe note, so the page teaches the
            // same thing the lights show.
            sb.Append(ImprovGrader.PracticeScale(solo)).Append("\n\n");

            sb.Append("| Bar | Chord |\n| --- | --- |\n");
            // Row numbers count harmony spans in beat order, one row per span, starting at 1.
            var bar = 1;
            foreach (var span in solo.Spans.OfType<Veldetro.Core.Songs.Scores.Spans.HarmonySpan>()
                .OrderBy(s => s.BeatNumber))
            {
                sb.Append($"| {bar} | {span.DisplayText} |\n");
                bar++;
            }

            sb.Append("\nOpen the set in the player: ");
            sb.Append("[").Append(exercise.SongTitle).Append("](/exercises/")
              .Append(StringUtils.ToKebabCase(exercise.SongTitle, true)).Append(").");

            // Each chord link is added only when its page is published, so the sentence never
            // points at a page missing from this build.
            AppendPublished(sb, context, "sheet-music/piano-chords/c-dominant-7th", "C7");
            AppendPublished(sb, context, "sheet-music/piano-chords/f-dominant-7th", "F7");
            AppendPublished(sb, context, "sheet-music/piano-chords/g-dominant-7th", "G7");
            return sb.ToString();
        }

        static void AppendPublished(StringBuilder sb, WebPageGeneratorContext context, string id, string label)
        {
            if (!context.IsPublished(id))
                return;
            sb.Append(" [").Append(label).Append("](/").Append(id).Append(')');
        }

        static string Preview(ImprovExercise exercise)
        {
            var preview = $"{exercise.Title}, {exercise.Subtitle}. {Tempo(exercise.Bpm)} BPM {exercise.Pattern.Name.ToLowerInvariant()}. Improvise on the empty staff.";
            // Hard cut at 160 characters, which can end mid-word; shorter previews pass through
            // unchanged.
            return preview.Length <= 160 ? preview : preview.Substring(0, 160);
        }

        static string Tempo(double bpm)
        {
            // Near-whole tempos print as integers: 120.004 gives "120" and 92.5 gives "92.5".
            return Math.Abs(bpm - Math.Round(bpm)) < 0.01 ? ((int)Math.Round(bpm)).ToString() : bpm.ToString();
        }

        // -------------------------------------------------------------
        // Keywords
        // -------------------------------------------------------------

        static List<string> Choose(WebPageGeneratorContext context, List<KeywordCandidate> universe, string pageId,
            string[] contains, string? keyToken, bool requireAllContains)
        {
            // A page that already exists keeps the non-blank lines of its _keywords.txt. In that
            // case no primary is claimed, so that keyword stays free for later pages in the
            // context.
            if (context.PageExists(pageId))
            {
                return File.ReadAllLines(Path.Combine(context.WebPagesDir, pageId, "_keywords.txt"))
                    .Where(line => !string.IsNullOrWhiteSpace(line))
                    .ToList();
            }

            // Candidates must be well formed, not excluded, at difficulty 60 or below and volume
            // under 5000. They must be unassigned or assigned to this page (case-insensitively),
            // contain no banned word, and rank above zero. Order is rank descending, then volume
            // descending, then keyword ordinal, so the result is deterministic.
            var eligible = universe
                .Where(c => KeywordAssigner.IsWellFormed(c.Keyword))
                .Where(c => !c.IsExcluded)
                .Where(c => c.Difficulty <= 60)
                .Where(c => c.Volume < 5000)
                .Where(c => string.IsNullOrEmpty(c.AssignedPage) || string.Equals(c.AssignedPage, pageId, StringComparison.OrdinalIgnoreCase))
                .Where(c => !Banned(c.Keyword))
                .Select(c => new { Candidate = c, Rank = Rank(c, contains, keyToken, requireAllContains) })
                .Where(x => x.Rank > 0)
                .OrderByDescending(x => x.Rank)
                .ThenByDescending(x => x.Candidate.Volume)
                .ThenBy(x => x.Candidate.Keyword, StringComparer.Ordinal)
                .Select(x => x.Candidate)
                .ToList();

            // The primary keyword is the best-ranked one no other page owns yet.
            var primary = eligible.FirstOrDefault(c => context.PrimaryOwner(c.Keyword) == null);
            // Happens when every eligible candidate is already another page's primary, or when no
            // candidate passed the filters.
            if (primary == null)
                throw new InvalidOperationException($"{pageId} has no unowned row in Docs/Plans/kw/keywords.csv");
            // Recording the claim in the context makes later pages skip this keyword both as
            // primary and as a secondary.
            context.ClaimPrimary(primary.Keyword, pageId);

            // Up to six lines: the primary plus up to five more eligible keywords that no page
            // owns as primary, taken in rank order.
            var chosen = new List<string> { KeywordAssigner.Line(primary) };
            foreach (var candidate in eligible)
            {
                if (chosen.Count >= 6)
                    break;
                if (candidate.Keyword == primary.Keyword || context.PrimaryOwner(candidate.Keyword) != null)
                    continue;
                chosen.Add(KeywordAssigner.Line(candidate));
            }

            return chosen;
        }

        /// <summary>
        /// Worked example for an exercise page with contains ["blues"] and key token "c", scoring
        /// "blues in the key of c". It has one hit out of one term, which earns 100. The "key of c"
        /// phrase ends the string, which adds 50, for a total of 150. Any keyword containing
        /// "minor" scores 0.
        /// </summary>
        static int Rank(KeywordCandidate candidate, string[] contains, string? keyToken, bool requireAllContains)
        {
            var keyword = candidate.Keyword;
            // Plain ordinal substring count, so "blues" also hits "bluesy"; Read stores keywords
            // lower-cased, so the lower-case terms match.
            var hits = contains.Count(c => keyword.IndexOf(c, StringComparison.Ordinal) >= 0);

            // The landing page must carry every term, so that one cannot
            // cannibalise the other.
            if (requireAllContains && hits < contains.Length)
                return 0;

            var target = hits > 0;
            var chordForm = keyword.IndexOf("7th", StringComparison.Ordinal) >= 0
                || keyword.IndexOf("seventh", StringComparison.Ordinal) >= 0
                || keyword.IndexOf("dominant", StringComparison.Ordinal) >= 0;
            var progression = keyword.IndexOf("chord progression", StringComparison.Ordinal) >= 0;
            // "key of C" only counts on its own when it is about chords.
            var keyPhrase = keyToken != null && IsKeyPhrase(keyword, keyToken);
            var tonicChord = keyPhrase
                && (progression || chordForm || keyword.IndexOf("chord", StringComparison.Ordinal) >= 0);

            // Exercise pages drop keywords that are none of: a term hit, a chord form, or a key
            // phrase about chords. The hub skips this gate because its keywords already contain
            // all three terms.
            if (!requireAllContains && !target && !chordForm && !tonicChord)
                return 0;

            // Minor is a different chord set the score does not have.
            if (keyword.IndexOf("minor", StringComparison.Ordinal) >= 0)
                return 0;

            // Weights: all terms 100, some terms 40, key phrase 50, chord form 30, "chord
            // progression" 20, and 5 for the "progressions" cluster, which mainly breaks
            // near-ties.
            var rank = 0;
            if (target && hits == contains.Length)
                rank += 100;
            else if (target)
                rank += 40;
            if (keyPhrase)
                rank += 50;
            if (chordForm)
                rank += 30;
            if (progression)
                rank += 20;
            if (candidate.Cluster == "progressions")
                rank += 5;
            return rank;
        }

        /// <summary>
        /// Checks only the first "key of &lt;token&gt;" in the keyword. "chords in the key of c"
        /// passes; "key of cat" fails because a letter follows; "key of c minor" and "key of c
        /// major" fail on the named mode.
        /// </summary>
        static bool IsKeyPhrase(string keyword, string keyToken)
        {
            var phrase = "key of " + keyToken;
            var found = keyword.IndexOf(phrase, StringComparison.Ordinal);
            if (found < 0)
                return false;

            // The key name must end there, not start a longer word.
            var end = found + phrase.Length;
            if (end < keyword.Length && char.IsLetter(keyword[end]))
                return false;

            // A named mode is not the plain key.
            var rest = keyword.Substring(end).TrimStart();
            if (rest.StartsWith("minor", StringComparison.Ordinal) || rest.StartsWith("major", StringComparison.Ordinal))
                return false;
            return true;
        }

        /// <summary>
        /// Substring test, so "sight" also rejects any keyword containing it inside a longer word.
        /// </summary>
        static bool Banned(string keyword)
        {
            return keyword.IndexOf("guitar", StringComparison.Ordinal) >= 0
                || keyword.IndexOf("hanon", StringComparison.Ordinal) >= 0
                || keyword.IndexOf("pdf", StringComparison.Ordinal) >= 0
                || keyword.IndexOf("sight", StringComparison.Ordinal) >= 0;
        }
    }
}
