using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using FenreVex.Data;
using Veldetro.Core.Engagement;
using Veldetro.Core.Files;
using Veldetro.Core.Sounds;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Lessons;

/// <summary>
///     A lesson: an ordered series of <see cref="LessonStep" />s with an
///     authored overview (<see cref="WebPageContent" />) and a cover image.
/// </summary>
[Table("Lessons")]
public class Lesson : ModelId, IMightHaveCoverImageFile, ICardItem
{
    /// <summary>
    ///     Human-readable identifier (e.g. "beginner-treble"); the same as the Id.
    /// </summary>
    public string Slug => Id;

    /// <summary>
    ///     The display title. Browse cards render through <see cref="GetCardTitle" />.
    /// </summary>
    [MaxLength(128)]
    public string Title { get; set; }

    string ICardItem.Title => GetCardTitle();

    /// <summary>
    ///     Card-display title: the stored title, unless it merely repeats the Id,
    ///     in which case the seeded packs get a readable title.
    /// </summary>
    public string GetCardTitle()
    {
        // Any title that differs from the Id, ignoring case, is shown as is; only a title equal to
        // the Id falls through to the seeded-pack names.
        if (!string.Equals(Title, Id, System.StringComparison.OrdinalIgnoreCase)) return Title;
        // Ids with no entry here keep the stored title, so a lesson titled by its own Id still
        // shows that Id.
        return Id switch
               {
                   "classical-abrsm" => "Classical Piano Repertoire",
                   "famous-classical" => "Famous Classical Piano",
                   _ => Title
               };
    }

    /// <summary>
    ///     The lesson's authored overview; its
    ///     <see cref="WebPageContent.Preview" /> backs <see cref="About" />.
    /// </summary>
    public WebPageContent WebPageContent { get; set; }

    [MaxLength(200)]
    [ApiFormat(null, "Me")]
    public string WebPageContentId { get; set; }

    [ApiFormat(null, "Lite")]
    public Task<WebPageContent> GetWebPageContent() => ResolveLocalId<WebPageContent>("WebPageContent").Required();

    /// <summary>
    ///     The lesson's published steps, in <see cref="LessonStep.Order" />.
    /// </summary>
    [ApiFormat(null, "Me")]
    public Task<LessonStep[]> GetSteps() => this.ResolveArray<LessonStep>(Id, "Steps", "LessonId", null, q => q
                                                              .Fetch(s => s
                                                                         .WebPageContent)
                                                              .Filter(p => p.WebPageContent.PublishedAt != null
                                                                        && p.WebPageContent.PublishedAt < DateTime.UtcNow)
                                                              .SortAsc(p => p.Order));

    [MaxLength(235)]
    public string CoverImageFileId { get; set; }
    public DataFile CoverImageFile { get; set; }

    [ApiFormat(null, "Lite", "Me")]
    public Task<DataFile> GetCoverImageFile() => ResolveLocalId<DataFile>("CoverImageFile").Optional();

    public string CoverImagePath => CoverImageFile?.PublicPath;

    /// <summary>
    ///     The header's "about this lesson" copy, sourced from the
    ///     authored overview.
    /// </summary>
    public string About => WebPageContent?.Preview;

    public InstrumentType InstrumentType { get; set; } = InstrumentType.Piano;

    public List<LessonStep> Steps { get; set; } = [];

    /// <summary>
    ///     The lesson's path, e.g. "lessons/beginner-treble".
    /// </summary>
    public string GetPath() => "lessons/" + Id;

    /// <summary>
    ///     The step's slug within its lesson: its Id without the lesson's
    ///     "<see cref="Id" />/" prefix, else the last segment of its Id.
    /// </summary>
    public string GetStepSlug(LessonStep step)
    {
        var prefix = Id + "/";
        // Ordinal match on the full "Id/" prefix, so lesson "abc" does not claim step "abcd/x";
        // for lesson "beginner-treble", step "beginner-treble/warm-up" gives "warm-up".
        if (step.Id.StartsWith(prefix, System.StringComparison.Ordinal)) return step.Id.Substring(prefix.Length);
        // A step filed under another lesson keeps only its last segment: "other/unit/intro" gives
        // "intro"; an Id with no slash is returned whole.
        var slash = step.Id.LastIndexOf('/');
        return slash >= 0 ? step.Id.Substring(slash + 1) : step.Id;
    }

    /// <summary>
    ///     The step's route — <see cref="GetPath" />/<see cref="GetStepSlug" />,
    ///     except a step whose authored page lies outside this lesson's path
    ///     routes there directly.
    /// </summary>
    public string GetStepPath(LessonStep step)
    {
        // The loaded page's Id wins over the stored foreign key; with neither, the empty string
        // sends the step down the default route.
        var content = step.WebPageContent?.Id ?? step.WebPageContentId ?? "";
        // A page under "lessons/Id/" or with no page at all routes to lessons/Id/slug; any other
        // page Id is used as the route itself.
        return content.Length > 0 && !content.StartsWith(GetPath() + "/", System.StringComparison.Ordinal)
            ? content
            : GetPath() + "/" + GetStepSlug(step);
    }

    /// <summary>
    ///     The lesson's path: every step in order, with its title, route and
    ///     challenges.
    /// </summary>
    public List<LessonPathNode> GetPathNodes()
    {
        // Steps is taken as already loaded: only its in-memory contents are read here, in Order.
        var nodes = new List<LessonPathNode>(Steps.Count);
        foreach (var step in Steps.OrderBy(s => s.Order))
        {
            var node = new LessonPathNode
                       {
                           StepId = step.Id,
                           Title = step.WebPageContent?.Title ?? GetStepSlug(step),
                           Path = GetStepPath(step),
                           Order = step.Order,
                           ChallengeRequirement = step.ChallengeRequirement
                       };
            // Challenges keep their order in the step's list, unsorted.
            foreach (var c in step.Challenges)
                node.Challenges.Add(new LessonPathChallenge { ChallengeId = c.Id, PassingLevel = c.PassingLevel });
            nodes.Add(node);
        }
        return nodes;
    }

    /// <summary>
    ///     Onboarding targeting: which goals, levels and genres this lesson
    ///     is offered for. Neither read from nor written to the API.
    /// </summary>
    [OutputIgnore]
    [InputIgnore]
    public OnboardingGoalFlags OnboardingGoals { get; set; }

    [OutputIgnore]
    [InputIgnore]
    public OnboardingLevelFlags OnboardingLevels { get; set; }

    [OutputIgnore]
    [InputIgnore]
    public MusicGenre OnboardingGenres { get; set; }

    [OutputIgnore]
    [InputIgnore]
    public byte OnboardingPriority { get; set; }

    /// <summary>
    ///     The skill level the lesson targets, when known.
    /// </summary>
    public SkillLevel? SkillLevel { get; set; }

    public short? Popularity { get; set; }

    public short? Difficulty { get; set; }

    /// <summary>
    ///     The authored page shown once the lesson is complete.
    /// </summary>
    public WebPageContent CompletePageContent { get; set; }

    [MaxLength(200)]
    [ApiFormat(null, "Me")]
    public string CompletePageContentId { get; set; }

    [ApiFormat(null, "Lite")]
    public Task<WebPageContent> GetCompletePageContent() =>
        ResolveLocalId<WebPageContent>("CompletePageContent").Required();

    /// <summary>
    ///     The learner's current step (<see cref="LessonProgress.CurrentStepId" />)
    ///     while the lesson is in progress, else the first step.
    /// </summary>
    public LessonStep GetBeginStep(LessonProgress progress)
    {
        var ordered = Steps.OrderBy(s => s.Order).ToList();
        // A learner with no progress, or a finished lesson, starts at the first step; a current
        // step Id that no longer matches any step also falls back to the first.
        var current = progress is { IsComplete: false }
                          ? ordered.FirstOrDefault(s => s.Id == progress.CurrentStepId)
                          : null;
        // Null when the lesson has no steps.
        return current ?? ordered.FirstOrDefault();
    }

    /// <summary>
    ///     Step lookups over <see cref="Steps" /> by <see cref="LessonStep.Order" />.
    /// </summary>
    public LessonStep GetStep(int index) => Steps.FirstOrDefault(s => s.Order == index);
    /// <summary>
    /// Nearest lower Order, so gaps in the numbering are skipped.
    /// </summary>
    public LessonStep GetPrevStep(int index) => Steps.Where(s => s.Order < index).OrderByDescending(s => s.Order).FirstOrDefault();
    public LessonStep GetNextStep(int index) => Steps.Where(s => s.Order > index).OrderBy(s => s.Order).FirstOrDefault();

    /// <summary>
    ///     The step itself, else the previous one, else the next.
    /// </summary>
    public LessonStep PickStep(int index) => GetStep(index) ?? GetPrevStep(index) ?? GetNextStep(index);
}
