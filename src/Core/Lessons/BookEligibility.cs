/*
 * Decides whether a lesson can be printed as a book and collects every reason it cannot. Check
 * looks at the root, step and completion pages for publication and requires prose in the steps. It
 * then matches the workload's resolved and unresolved challenges against the authored ones.
 * Finally it gathers score ids from printed challenges and sheet-music sections and tests each
 * against the supplied rights map. LicenseRights derives rights evidence from a score's own
 * licence, and PrintedScoreIds walks the same challenges and pages to list scores without
 * reporting anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Catalogue;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Lessons;

/// One score's print rights: either cleared music rights (composition and arrangement
/// public domain or CC0) or Chordzy's own ownership evidence.
public class BookScoreRights
{
    public MusicRightsRecord? Rights { get; set; }
    /// <summary>
    /// Any non-blank value clears the score by itself, whatever Rights holds.
    /// </summary>
    public string? ChordzyOwnershipEvidence { get; set; }
}

public class BookEligibilityReason
{
    /// <summary>
    /// One of book-unpublished, book-prose, book-challenge or book-rights.
    /// </summary>
    public string Code { get; set; } = "";
    /// <summary>
    /// The page, lesson, step or score id the reason concerns, depending on Code.
    /// </summary>
    public string InputId { get; set; } = "";
    public string Message { get; set; } = "";
}

/// Print-book eligibility, separate from reading-page publishability. It checks that the
/// pages are published and adds prose, an exact challenge set and print rights.
public static class BookEligibility
{
    public const int MaxSteps = 40;

    /// <summary>
    /// Reasons accumulate instead of stopping at the first failure, so one call reports every
    /// problem. Check returns an empty list when no rule fails, and `now` decides publication for
    /// every page alike.
    /// </summary>
    public static List<BookEligibilityReason> Check(Lesson lesson, LessonWorkloadResult workload,
        IReadOnlyDictionary<string, BookScoreRights> rights, DateTime now)
    {
        var reasons = new List<BookEligibilityReason>();
        Published(lesson.WebPageContent, lesson.WebPageContentId, now, reasons);
        // Steps are visited by Order, with ties broken by ordinal Id, so the reasons come out in a
        // stable order.
        foreach (var step in lesson.Steps.OrderBy(s => s.Order).ThenBy(s => s.Id, StringComparer.Ordinal))
        {
            Published(step.WebPageContent, step.WebPageContentId, now, reasons);
        }
        Published(lesson.CompletePageContent, lesson.CompletePageContentId, now, reasons);
        // Only step pages count toward prose, so body text on the root or completion page does not
        // satisfy this rule.
        if (!lesson.Steps.Any(s => s.WebPageContent?.Sections.Any(section => !string.IsNullOrWhiteSpace(section.Body)) == true))
        {
            reasons.Add(Reason("book-prose", lesson.Id, "The lesson needs at least one step with prose."));
        }

        var printed = workload.Plays.Select(p => p.Challenge).ToList();
        var challenges = printed.Concat(workload.UnresolvedChallenges).ToList();
        // Both sides are multisets of (step id, playable id) pairs. Authored [(s1,p),(s2,q)]
        // against observed [(s1,p),(s1,p)] has equal counts, but the (s1,p) group finds two in
        // observed against one authored, so the check fails.
        var authored = lesson.Steps.SelectMany(s => s.Challenges.Select(c => (s.Id, c.PlayableId))).ToList();
        var observed = challenges.Select(c => (c.StepId, c.PlayableId)).ToList();
        if (authored.Count != observed.Count || authored.GroupBy(c => c).Any(g =>
                observed.Count(c => c == g.Key) != g.Count()))
        {
            reasons.Add(Reason("book-challenge", lesson.Id, "The workload does not cover exactly the lesson's challenges."));
        }
        // An unresolved challenge already counts toward coverage above, yet it still gets its own
        // reason here, keyed by its step.
        foreach (var challenge in workload.UnresolvedChallenges)
        {
            reasons.Add(Reason("book-challenge", challenge.StepId, "The challenge does not resolve: " + challenge.PlayableId));
        }

        // Shared by the challenge and page passes, so each score id is judged once. A second use
        // of the same score adds no duplicate reason, even when the first use failed.
        var keys = new HashSet<string>(StringComparer.Ordinal);
        foreach (var challenge in printed)
        {
            // A challenge with no playable, or whose timer is not a score part with an id, gets
            // one reason per challenge, not per score.
            if (challenge.Playable is null || challenge.Timer is not ScorePart part || string.IsNullOrEmpty(part.ScoreId))
            {
                reasons.Add(Reason("book-rights", challenge.StepId, "The resolved challenge names no score for its print rights: " + challenge.PlayableId));
                continue;
            }
            if (keys.Add(part.ScoreId) && (!rights.TryGetValue(part.ScoreId, out var evidence) || !Cleared(evidence)))
            {
                reasons.Add(Reason("book-rights", part.ScoreId, "The composition and arrangement need commercial print clearance."));
            }
        }
        // Sheet-music pages can print scores of their own: every such play reference
        // needs the same rights evidence as a drill challenge.
        foreach (var page in new[] { lesson.WebPageContent }
            .Concat(lesson.Steps.Select(s => s.WebPageContent))
            .Concat(new[] { lesson.CompletePageContent })
            .Where(p => p is not null))
        {
            foreach (var section in page!.Sections)
            {
                // The section's Id is preferred over its Slug, and sections without a play id are
                // not music, so they are skipped.
                var id = WebPageSection.GetPlayId(section.Id ?? section.Slug ?? "");
                if (id is null) { continue; }
                string scoreId;
                // A parse exception and a blank score id both end in the same page-level reason.
                try
                {
                    scoreId = new PlayableIdentifier(id).ScoreId;
                    if (string.IsNullOrWhiteSpace(scoreId)) { throw new ArgumentException("No score id."); }
                }
                catch (Exception)
                {
                    reasons.Add(Reason("book-rights", page.Id, "The page's music names no valid score: " + id));
                    continue;
                }
                if (keys.Add(scoreId) && (!rights.TryGetValue(scoreId, out var evidence) || !Cleared(evidence)))
                {
                    reasons.Add(Reason("book-rights", scoreId, "The page's composition and arrangement need commercial print clearance."));
                }
            }
        }
        return reasons;
    }

    /// Rights that follow from a score's own licence: public domain clears both claims,
    /// a generated exercise is Chordzy's own; any other licence gives none.
    public static BookScoreRights? LicenseRights(Score score)
    {
        // Both claims cite Score.License as evidence, and Cleared accepts public domain for each
        // claim.
        if (score.License == License.PublicDomain)
        {
            return new BookScoreRights
            {
                Rights = new MusicRightsRecord
                {
                    Composition = new MusicRightsClaim { Kind = MusicRightsKind.PublicDomain, Evidence = "Score.License" },
                    Arrangement = new MusicRightsClaim { Kind = MusicRightsKind.PublicDomain, Evidence = "Score.License" }
                }
            };
        }
        if (score.License == License.Exercise)
        {
            return new BookScoreRights { ChordzyOwnershipEvidence = "a generated Chordzy exercise: " + score.Id };
        }
        return null;
    }

    /// Every score a book of this lesson prints, from its challenges and its pages;
    /// play ids that name no valid score are skipped.
    public static SortedSet<string> PrintedScoreIds(Lesson lesson, LessonWorkloadResult workload)
    {
        // An ordinal sorted set removes duplicates and gives callers a stable order.
        var ids = new SortedSet<string>(StringComparer.Ordinal);
        foreach (var challenge in workload.Plays.Select(p => p.Challenge))
        {
            if (challenge.Timer is ScorePart part && !string.IsNullOrEmpty(part.ScoreId))
            {
                ids.Add(part.ScoreId);
            }
        }
        foreach (var page in new[] { lesson.WebPageContent }
            .Concat(lesson.Steps.Select(s => s.WebPageContent))
            .Concat(new[] { lesson.CompletePageContent })
            .Where(p => p is not null))
        {
            foreach (var section in page!.Sections)
            {
                var id = WebPageSection.GetPlayId(section.Id ?? section.Slug ?? "");
                if (id is null) { continue; }
                // Play ids that do not parse are dropped silently here; Check is where they become
                // reasons.
                try
                {
                    var scoreId = new PlayableIdentifier(id).ScoreId;
                    if (!string.IsNullOrWhiteSpace(scoreId)) { ids.Add(scoreId); }
                }
                catch (Exception)
                {
                }
            }
        }
        return ids;
    }

    private static bool Cleared(BookScoreRights evidence)
    {
        // && binds tighter than ||, so ownership evidence alone clears the score. Otherwise both
        // composition and arrangement must be public domain or CC0, and a record missing either
        // claim does not clear.
        return !string.IsNullOrWhiteSpace(evidence.ChordzyOwnershipEvidence)
            || ClaimCleared(evidence.Rights?.Composition) && ClaimCleared(evidence.Rights?.Arrangement);
    }

    private static bool ClaimCleared(MusicRightsClaim? claim)
    {
        return claim?.Kind is MusicRightsKind.PublicDomain or MusicRightsKind.Cc0;
    }

    private static void Published(WebPageContent? page, string pageId, DateTime now, List<BookEligibilityReason> reasons)
    {
        // The loaded page must also carry the pinned id, so a page with a different id counts as
        // missing.
        if (page is null || page.Id != pageId || !WebPageExtensions.IsPublishedAt(page.PublishedAt, now))
        {
            reasons.Add(Reason("book-unpublished", pageId, "The page is missing or unpublished."));
        }
    }

    private static BookEligibilityReason Reason(string code, string id, string message)
    {
        return new BookEligibilityReason { Code = code, InputId = id, Message = message };
    }
}
