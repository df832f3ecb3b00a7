/*
 * Loads a lesson's directory tree of web pages and audits it for authoring problems. Load reads
 * _lesson.json, each listed step's directory and _lesson_step.json, the optional complete page and
 * any unlisted step directories into a LessonArticle; if asked, it also resolves the workload. Run
 * passes that article through the Check methods, which add Error, Warn or Info findings to a
 * LessonAuditReport, and then adds one PageAudit report for each page. Load sets each WasPublished
 * flag equal to its published flag, so the checks that compare the two fire only if a caller
 * lowers the published flag after loading. Render turns the report into text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IZ.Core.Contexts;
using IZ.Core.Json;
using Veldetro.Core.Lessons.Seed;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Authoring;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Songs.Scores.Playables;

namespace Veldetro.Core.Lessons.Authoring;

/// <summary>
/// One step as loaded. Dir stays null when the step directory is missing, and Meta stays null when
/// _lesson_step.json is missing or cannot be parsed.
/// </summary>
public class LessonStepArticle
{
    public string StepId { get; set; }
    public string PageId { get; set; }
    public string Dir { get; set; }
    public LessonStepMeta Meta { get; set; }
    public bool IsPublished { get; set; }
    /// <summary>
    /// Copy of IsPublished taken at load; a true value here with IsPublished now false reads as a
    /// live page that has been unpublished.
    /// </summary>
    public bool WasPublished { get; set; }
    public bool HasVideo { get; set; }
    public PageArticle Page { get; set; }
    /// <summary>
    /// With a null Meta, each read returns a new empty list, so callers can count and index without
    /// a null check.
    /// </summary>
    public List<LessonChallengeMeta> Challenges => Meta?.Challenges ?? new();
    /// <summary>
    /// Holds the play id of each page section whose slug GetPlayId recognises, in section order; it
    /// is empty when the page did not load.
    /// </summary>
    public List<string> PlayIds
    {
        get
        {
            var ids = new List<string>();
            if (Page == null) return ids;

            foreach (var section in Page.Sections)
            {
                var play = WebPageSection.GetPlayId(section.Slug);
                if (play != null) ids.Add(play);
            }

            return ids;
        }
    }

    public override string ToString() => $"<{StepId} {Challenges.Count} challenges />";
}

public class LessonArticle
{
    public string LessonId { get; set; }
    public string Dir { get; set; }
    public LessonMeta Meta { get; set; } = new();
    public bool IsPublished { get; set; }
    public PageArticle Page { get; set; }
    public List<LessonStepArticle> Steps { get; set; } = new();

    /// <summary>
    /// The `complete` value from _lesson.json, trimmed of spaces and slashes, or null when blank;
    /// the three flags below are set only when its directory exists.
    /// </summary>
    public string CompletePageId { get; set; }
    public bool CompleteExists { get; set; }
    public bool CompletePublished { get; set; }
    public bool CompleteWasPublished { get; set; }
    public PageArticle CompletePage { get; set; }

    public LessonWorkloadResult Workload { get; set; }

    /// <summary>
    /// Step directories on disk (holding a _lesson_step.json) that _lesson.json does not list.
    /// </summary>
    public List<string> UnlistedStepDirs { get; set; } = new();

    /// <summary>
    /// Yields the lesson page, then each step page that loaded, then the complete page, skipping
    /// nulls; this order sets the order of page reports and of LessonText.
    /// </summary>
    public IEnumerable<PageArticle> Pages
    {
        get
        {
            if (Page != null) yield return Page;
            foreach (var step in Steps) if (step.Page != null) yield return step.Page;
            if (CompletePage != null) yield return CompletePage;
        }
    }

    public override string ToString() => $"<{LessonId} {Steps.Count} steps />";
}

public class LessonAuditReport
{
    public string LessonId { get; set; }
    public decimal? WorkloadSeconds { get; set; }
    public List<ProseFinding> Findings { get; } = new();
    public List<PageAuditReport> Pages { get; } = new();

    public int Errors => Findings.Count(f => f.Severity == ProseSeverity.Error);
    public int Warnings => Findings.Count(f => f.Severity == ProseSeverity.Warn);
    /// <summary>
    /// Fails on any lesson-level Error finding or any failing page report; Warn and Info findings
    /// never fail it.
    /// </summary>
    public bool Passed => Errors == 0 && Pages.All(p => p.Passed);

    public string Render()
    {
        var sb = new StringBuilder();
        sb.AppendLine($"[LESSON] {LessonId}: {(Passed ? "PASS" : "FAIL")}");
        sb.AppendLine($"lesson: {Errors} errors, {Warnings} warnings" +
                      (WorkloadSeconds == null ? "; workload unknown" : $"; workload {LessonWorkload.ToIsoDuration(WorkloadSeconds.Value)}"));
        // Sorts findings by the numeric value of their severity, highest first.
        foreach (var finding in Findings.OrderByDescending(f => f.Severity)) sb.AppendLine($"  {finding}");

        if (Pages.Count > 0)
        {
            sb.AppendLine($"pages: {Pages.Count(p => p.Passed)}/{Pages.Count} pass");
            foreach (var p in Pages)
            {
                // Pads pass/FAIL to four characters and right-aligns the score in three, e.g. "
                // pass  87/100 0e 2w 0 lost facts  a/b/intro".
                sb.AppendLine($"  {(p.Passed ? "pass" : "FAIL"),-4} {p.Prose.Score,3}/100 " +
                              $"{p.Prose.Errors}e {p.Prose.Warnings}w {p.MissingFacts.Count} lost facts  {p.PageId}");
            }

            // Only failing pages get a full rendering, after the summary table.
            foreach (var p in Pages.Where(p => !p.Passed))
            {
                sb.AppendLine();
                sb.AppendLine(p.Render());
            }
        }

        // Drops the newline left by the last AppendLine.
        return sb.ToString().TrimEnd();
    }

    public override string ToString() => $"<lesson {LessonId} {(Passed ? "pass" : "fail")} />";
}

public static class LessonAudit
{
    public const bool QuizIsDeliverable = false;

    /// <summary>
    /// The lesson id uses '/' separators, which become the platform separator. When the directory
    /// is missing, a bare article returns with Page null, which Run reports as one error.
    /// </summary>
    public static LessonArticle Load(IZContext context, string webPagesDir, string lessonId, bool resolvePlayables = true)
    {
        var dir = Path.Combine(webPagesDir, lessonId.Replace('/', Path.DirectorySeparatorChar));

        var lesson = new LessonArticle
        {
            LessonId = lessonId,
            Dir = dir,
            IsPublished = WebPageMeta.IsPublished(context, dir)
        };

        if (!Directory.Exists(dir)) return lesson;

        lesson.Page = PageAudit.Load(dir, lessonId);
        // A missing or unreadable _lesson.json falls back to a new LessonMeta, so the step loop
        // and the complete-page check run on its defaults instead of null.
        lesson.Meta = ReadJson<LessonMeta>(context, Path.Combine(dir, "_lesson.json")) ?? new LessonMeta();
        // Steps load in stepIds order, one for each entry.
        foreach (var stepId in lesson.Meta.StepIds)
        {
            lesson.Steps.Add(LoadStep(context, webPagesDir, lessonId, stepId));
        }

        // E.g. " a/done/ " becomes "a/done".
        var completePageId = string.IsNullOrWhiteSpace(lesson.Meta.Complete)
            ? null
            : lesson.Meta.Complete.Trim().Trim('/');
        lesson.CompletePageId = completePageId;
        if (completePageId != null)
        {
            var completeDir = Path.Combine(webPagesDir, completePageId.Replace('/', Path.DirectorySeparatorChar));
            lesson.CompleteExists = Directory.Exists(completeDir);
            if (lesson.CompleteExists)
            {
                lesson.CompletePublished = WebPageMeta.IsPublished(context, completeDir);
                lesson.CompleteWasPublished = lesson.CompletePublished;
                lesson.CompletePage = PageAudit.Load(completeDir, completePageId);
            }
        }

        // Listed step page ids compared case-insensitively. For lesson "a/b", child directory
        // "intro" becomes "a/b/intro". Directories are sorted ordinally for a stable order, and
        // the complete page is never counted as unlisted.
        var listed = new HashSet<string>(lesson.Steps.Select(s => s.PageId), StringComparer.OrdinalIgnoreCase);
        foreach (var child in Directory.GetDirectories(dir).OrderBy(d => d, StringComparer.Ordinal))
        {
            var pageId = lessonId + "/" + Path.GetFileName(child);
            if (!listed.Contains(pageId) &&
                !string.Equals(pageId, completePageId, StringComparison.OrdinalIgnoreCase) &&
                File.Exists(Path.Combine(child, "_lesson_step.json")))
            {
                lesson.UnlistedStepDirs.Add(pageId);
            }
        }

        // With resolvePlayables false, Workload stays null, CheckWorkload skips, and Render prints
        // "workload unknown".
        if (resolvePlayables)
        {
            lesson.Workload = LessonWorkloadResolver.Resolve(context, dir, lesson.Meta.StepIds);
        }

        return lesson;
    }

    /// <summary>
    /// An absolute step id, per IsAbsoluteStep, is taken from the webPagesDir root with its slashes
    /// trimmed; otherwise it nests under the lesson, e.g. lesson "a/b" and step "s1" give "a/b/s1".
    /// If the directory is missing, only StepId and PageId are set, which CheckStep reports as
    /// step-missing.
    /// </summary>
    private static LessonStepArticle LoadStep(IZContext context, string webPagesDir, string lessonId, string stepId)
    {
        var pageId = LessonStub.IsAbsoluteStep(stepId) ? stepId.Trim('/') : $"{lessonId}/{stepId}";
        var dir = Path.Combine(webPagesDir, pageId.Replace('/', Path.DirectorySeparatorChar));
        var step = new LessonStepArticle { StepId = stepId, PageId = pageId };
        if (!Directory.Exists(dir)) return step;

        step.Dir = dir;
        step.IsPublished = WebPageMeta.IsPublished(context, dir);
        step.WasPublished = step.IsPublished;
        step.Page = PageAudit.Load(dir, pageId);
        // True when any file ending in _video.json sits directly in the step directory;
        // subdirectories are not searched.
        step.HasVideo = Directory.GetFiles(dir, "*_video.json").Length > 0;
        step.Meta = ReadJson<LessonStepMeta>(context, Path.Combine(dir, "_lesson_step.json"));
        return step;
    }

    /// <summary>
    /// Returns null for a missing file and for a parse failure; only the failure is logged, and
    /// callers treat both the same.
    /// </summary>
    private static T ReadJson<T>(IZContext context, string fp) where T : class
    {
        if (!File.Exists(fp)) return null;
        try { return ZJson.DeserializeObject<T>(context, File.ReadAllText(fp)); }
        catch (Exception e)
        {
            context.Log.Warning(e, "[LESSON] could not read {file}", fp);
            return null;
        }
    }

    /// <summary>
    /// before, when given, loads what a page said before this edit; facts it held that
    /// the lesson's text no longer states are reported as missing.
    /// </summary>
    public static LessonAuditReport Run(LessonArticle lesson, Func<string, PageArticle> before = null)
    {
        var report = new LessonAuditReport
        {
            LessonId = lesson.LessonId,
            WorkloadSeconds = lesson.Workload?.Seconds
        };

        // A null Page ends the audit with this single error; no step or page checks run.
        if (lesson.Page == null)
        {
            report.Findings.Add(F(ProseSeverity.Error, "lesson", $"no page directory for {lesson.LessonId}"));
            return report;
        }

        if (lesson.Steps.Count == 0)
        {
            report.Findings.Add(F(ProseSeverity.Error, "lesson-steps",
                "_lesson.json lists no stepIds; the lesson has nothing to teach"));
        }

        // Findings are added in this order: complete page, each step, awaiting release, workload,
        // unlisted steps; Render sorts them again by severity.
        CheckCompletePage(lesson, report);

        foreach (var step in lesson.Steps)
        {
            CheckStep(lesson, step, report);
        }

        CheckAwaitingRelease(lesson, report);

        CheckWorkload(lesson, report);

        foreach (var unlisted in lesson.UnlistedStepDirs)
        {
            report.Findings.Add(F(ProseSeverity.Warn, "unlisted-step",
                $"{unlisted} has a _lesson_step.json and is not in stepIds: it is a page, never a step"));
        }

        // Built once from every page, so a prior page's fact counts as kept if any page of the
        // lesson still states it.
        var lessonText = LessonText(lesson);
        foreach (var page in lesson.Pages)
        {
            var pageReport = PageAudit.Run(page);
            // A null callback or a null prior page skips the fact comparison for that page.
            var priorPage = before?.Invoke(page.PageId);

            if (priorPage != null)
            {
                pageReport.MissingFacts.AddRange(FactLedger.Missing(
                    FactLedger.Extract(priorPage.Markdown), lessonText));
            }

            report.Pages.Add(pageReport);
        }

        return report;
    }

    /// <summary>
    /// Everything the lesson's pages say: each page's body, title and preview.
    /// </summary>
    public static string LessonText(LessonArticle lesson)
    {
        var sb = new StringBuilder();
        foreach (var page in lesson.Pages)
        {
            // A null preview is written as an empty string; one newline follows each part.
            sb.Append(page.Markdown).Append('\n')
              .Append(page.Title).Append('\n')
              .Append(page.Preview ?? "").Append('\n');
        }
        return sb.ToString();
    }

    /// <summary>
    /// The first two failures return early, because the later checks need the page to exist.
    /// </summary>
    private static void CheckCompletePage(LessonArticle lesson, LessonAuditReport report)
    {
        if (lesson.CompletePageId == null)
        {
            report.Findings.Add(F(ProseSeverity.Error, "complete-page",
                "_lesson.json names no `complete` page; a learner who finishes lands nowhere"));
            return;
        }

        if (!lesson.CompleteExists)
        {
            report.Findings.Add(F(ProseSeverity.Error, "complete-page",
                $"complete page {lesson.CompletePageId} has no directory"));
            return;
        }

        // Fires only when the lesson is published and the complete page's flag was lowered after
        // load.
        if (lesson.IsPublished && !lesson.CompletePublished && lesson.CompleteWasPublished)
        {
            report.Findings.Add(F(ProseSeverity.Error, "complete-page",
                $"complete page {lesson.CompletePageId} has no publishedAt: the page the last step opens answers 404"));
        }
    }

    /// <summary>
    /// Adds Info findings for the lesson, its steps and its complete page when they lack
    /// publishedAt.
    /// </summary>
    private static void CheckAwaitingRelease(LessonArticle lesson, LessonAuditReport report)
    {
        if (!lesson.IsPublished)
        {
            report.Findings.Add(F(ProseSeverity.Info, "awaiting-release",
                $"{lesson.LessonId} has no publishedAt: it waits at /admin/review"));
        }

        foreach (var step in lesson.Steps)
        {
            // Skips missing steps, already reported as step-missing, and, on the third test, steps
            // that the step-unpublished error in CheckStep already covers, so nothing is reported
            // twice.
            if (step.Dir == null) continue;
            if (step.IsPublished) continue;
            if (lesson.IsPublished && step.WasPublished) continue;
            report.Findings.Add(F(ProseSeverity.Info, "awaiting-release",
                $"step {step.StepId} ({step.PageId}) has no publishedAt: it waits at /admin/review"));
        }

        if (lesson.CompletePageId != null && lesson.CompleteExists && !lesson.CompletePublished)
        {
            // The same overlap with the complete-page error; return is safe because this is the
            // method's last check.
            if (lesson.IsPublished && lesson.CompleteWasPublished) return;
            report.Findings.Add(F(ProseSeverity.Info, "awaiting-release",
                $"complete page {lesson.CompletePageId} has no publishedAt: it waits at /admin/review"));
        }
    }

    private static void CheckStep(LessonArticle lesson, LessonStepArticle step, LessonAuditReport report)
    {
        if (step.Dir == null)
        {
            report.Findings.Add(F(ProseSeverity.Error, "step-missing",
                $"step {step.StepId}: no page directory {step.PageId} (the seed throws on it)"));
            return;
        }

        // Later checks read Meta, so a step without it stops here.
        if (step.Meta == null)
        {
            report.Findings.Add(F(ProseSeverity.Error, "step-missing",
                $"step {step.StepId}: no readable _lesson_step.json"));
            return;
        }

        if (lesson.IsPublished && !step.IsPublished && step.WasPublished)
        {
            report.Findings.Add(F(ProseSeverity.Error, "step-unpublished",
                $"step {step.StepId}: no publishedAt, and the lesson is published: the pathway points at a 404"));
        }

        var challenges = step.Challenges;
        var quiz = step.Meta.Quiz;
        // A quiz counts only if it has at least one question.
        var hasQuiz = quiz != null && quiz.Questions.Count > 0;

        // No challenge and no quiz gives an assessment error; a quiz alone gives quiz-unsupported;
        // challenges plus a quiz give only a warning.
        if (challenges.Count == 0)
        {
            if (!hasQuiz)
            {
                report.Findings.Add(F(ProseSeverity.Error, "assessment",
                    $"step {step.StepId} has no challenge and no quiz: nothing decides whether the learner learned it"));
            }
            else
            {
                report.Findings.Add(F(ProseSeverity.Error, "quiz-unsupported",
                    $"step {step.StepId} is assessed by a quiz alone, and no renderer on either surface draws a quiz"));
            }
        }
        else if (hasQuiz)
        {
            report.Findings.Add(F(ProseSeverity.Warn, "quiz-unrendered",
                $"step {step.StepId} carries a quiz that neither surface draws; its challenges are what assess it"));
        }

        CheckRequirement(step, report);

        foreach (var challenge in challenges) CheckChallenge(step, challenge, report);

        CheckPlayAction(lesson, step, report);

        if (!step.HasVideo)
        {
            report.Findings.Add(F(ProseSeverity.Info, "video", $"step {step.StepId}: no _video.json"));
        }
    }

    /// <summary>
    /// Steps without challenges are skipped, since CheckStep already reported them. E.g. with 3
    /// challenges, a requirement of 0 or 4 is an error, and 1 to 3 pass.
    /// </summary>
    private static void CheckRequirement(LessonStepArticle step, LessonAuditReport report)
    {
        var required = step.Meta.ChallengeRequirement;
        var challenges = step.Challenges.Count;
        if (challenges == 0) return;

        if (required < 1)
        {
            report.Findings.Add(F(ProseSeverity.Error, "challenge-requirement",
                $"step {step.StepId}: challengeRequirement is {required}; it must be at least 1 of the {challenges} challenges"));
        }
        else if (required > challenges)
        {
            report.Findings.Add(F(ProseSeverity.Error, "challenge-requirement",
                $"step {step.StepId}: challengeRequirement is {required} and the step has {challenges} challenges"));
        }
    }

    private static void CheckChallenge(LessonStepArticle step, LessonChallengeMeta challenge, LessonAuditReport report)
    {
        if (string.IsNullOrWhiteSpace(challenge.PlayableId))
        {
            report.Findings.Add(F(ProseSeverity.Error, "playable",
                $"step {step.StepId}: a challenge has no playableId"));
            return;
        }

        // E.g. a startingLevel of 5 with a passingLevel of 3 is an error; a missing startingLevel
        // is never checked.
        if (challenge.StartingLevel.HasValue && challenge.StartingLevel.Value > challenge.PassingLevel)
        {
            report.Findings.Add(F(ProseSeverity.Error, "challenge-levels",
                $"step {step.StepId}, {challenge.PlayableId}: startingLevel {challenge.StartingLevel} is above passingLevel " +
                $"{challenge.PassingLevel}, so the learner starts past what the step asks of them"));
        }

        // Only reading playables must use a passingLevel that is an exact value on
        // SkillLevels.Ladder.
        if (LessonSightReading.IsReadingPlayable(challenge.PlayableId) &&
            Array.IndexOf(SkillLevels.Ladder, challenge.PassingLevel) < 0)
        {
            report.Findings.Add(F(ProseSeverity.Error, "challenge-levels",
                $"step {step.StepId}, {challenge.PlayableId}: passingLevel {challenge.PassingLevel} is not on the skill ladder"));
        }
    }

    /// <summary>
    /// Reports at most one play-action error per step; the first unmatched challenge returns.
    /// </summary>
    private static void CheckPlayAction(LessonArticle lesson, LessonStepArticle step, LessonAuditReport report)
    {
        if (step.Challenges.Count == 0) return;

        var page = step.Page?.Markdown ?? "";
        // Page play ids are normalised through Part, like the challenge ids, so both sides compare
        // in the same uuid form; ids that do not parse are dropped.
        var partIds = step.PlayIds.Select(Part).Where(p => p != null).ToList();

        for (var i = 0; i < step.Challenges.Count; i++)
        {
            var challenge = step.Challenges[i];

            if (LessonSightReading.IsReadingPlayable(challenge.PlayableId))
            {
                // The author link depends on challenge index i, so reordering challenges changes
                // the text the page must contain verbatim.
                var link = LessonSightReading.AuthorLink(lesson.LessonId, step.StepId, i, challenge);
                if (!page.Contains(link))
                {
                    report.Findings.Add(F(ProseSeverity.Error, "play-action",
                        $"step {step.StepId}: nothing on the page opens {challenge.PlayableId}; a sight-reading challenge " +
                        $"opens {ExerciseDefinition.NoteReading.Path}, not a play- section"));
                    return; // reported once per step
                }

                continue;
            }

            var part = Part(challenge.PlayableId);
            // A playable without a score part, or one that does not parse, is not checked here.
            if (part == null) continue;

            if (!partIds.Contains(part))
            {
                report.Findings.Add(F(ProseSeverity.Error, "play-action",
                    $"step {step.StepId}: nothing on the page opens {challenge.PlayableId}; it has no play-{part} section"));
                return; // reported once per step
            }
        }
    }

    /// <summary>
    /// Rebuilds the playable uuid from score id and score part id; returns null when there is no
    /// part or the identifier constructor throws.
    /// </summary>
    private static string Part(string playableId)
    {
        try
        {
            var identifier = new PlayableIdentifier(playableId);
            return identifier.ScorePartId == null
                ? null
                : PlayableIdentifier.GetPlayableUuid(identifier.ScoreId, identifier.ScorePartId);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Each challenge the workload resolver could not resolve becomes an error, with an empty
    /// StepId shown as "?".
    /// </summary>
    private static void CheckWorkload(LessonArticle lesson, LessonAuditReport report)
    {
        if (lesson.Workload == null) return;

        foreach (var ch in lesson.Workload.UnresolvedChallenges)
        {
            report.Findings.Add(F(ProseSeverity.Error, "playable",
                $"step {(ch.StepId.Length == 0 ? "?" : ch.StepId)}: {ch.PlayableId} does not resolve to a playable"));
        }
    }

    private static ProseFinding F(ProseSeverity severity, string category, string message) =>
        new() { Severity = severity, Category = category, Message = message };
}
