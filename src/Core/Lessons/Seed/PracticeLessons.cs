/*
 * Holds the id scheme for practice lessons, "practice-" plus the score id, "-" and the part id,
 * together with three step plans: right hand, left hand, and hands together. Generate returns an
 * empty list. IsRetired and RefuseRetired treat any id whose first path segment carries the prefix
 * as retired, and IsRetiredRefusal recognises the exception that RefuseRetired throws.
 * ClearHandsSeparateFlags strips one section flag from every shared page. PickChunks selects
 * chunks of a score part for per-phrase steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.WebPages;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.WebPages.Seed;

namespace Veldetro.Core.Lessons.Seed;

/// <summary>
/// The plan for one practice step: a staff that the step's chunks must use, and a coin reward
/// range.
/// </summary>
public class PracticeLessonStepPlan
{
    public string Slug { get; set; }
    public SkillLevel Level { get; set; }
    public long? RequiresStaffId { get; set; }
    public uint MinRewardCoins { get; set; }
    public uint MaxRewardCoins { get; set; }
}

public static class PracticeLessons
{
    public const string IdPrefix = "practice-";
    public const string CompletePageId = "lessons/adult-beginner-piano/complete";
    public const int MaxChunksPerStep = 6;  // per-phrase practice steps
    // Step slugs.
    public const string RightHandSlug = "right-hand";
    public const string LeftHandSlug = "left-hand";
    public const string HandsTogetherSlug = "hands-together";
    public static string FirstStepSlug => RightHandSlug;

    /// <summary>
    /// A new list is built on each read, so a caller can change it without affecting others. The
    /// right-hand and left-hand plans use staff 0 and staff 1 and leave both coin values at 0. The
    /// hands-together plan has no staff filter and is the only one that sets a reward range.
    /// </summary>
    public static List<PracticeLessonStepPlan> StepPlans => new()
    {
        new PracticeLessonStepPlan
        {
            Slug = RightHandSlug,
            Level = SkillLevel.MelodyOnly,
            RequiresStaffId = 0
        },
        new PracticeLessonStepPlan
        {
            Slug = LeftHandSlug,
            Level = SkillLevel.BassOnly,
            RequiresStaffId = 1
        },
        new PracticeLessonStepPlan
        {
            Slug = HandsTogetherSlug,
            Level = SkillLevel.TotalBeginner,
            MinRewardCoins = 5,
            MaxRewardCoins = 10,
        }
    };

    public static bool IsPracticeLesson(string lessonId) =>
        lessonId.StartsWith(IdPrefix, StringComparison.Ordinal);

    public static string GetLessonId(Score score, ScorePart part) => GetLessonId(score.Id, part.Id);

    /// <summary>
    /// Example: score "s1" with part "p2" gives "practice-s1-p2".
    /// </summary>
    public static string GetLessonId(string scoreId, string scorePartId) =>
        IdPrefix + scoreId + "-" + scorePartId;

    public static List<LessonStub> Generate(IZContext context) => new();

    /// <summary>Clear the removed hands-separate mode flag from shared content pages.</summary>
    public static void ClearHandsSeparateFlags()
    {
        foreach (var page in TuneLib.WebPageSeed.Stubs)
        {
            foreach (var section in page.Sections)
            {
                if (!section.Flags.HasFlag(WebPageSectionFlags.HandsSeparate)) continue;
                section.Flags &= ~WebPageSectionFlags.HandsSeparate;
                // The flag is also cleared on the attached DbData row, so the stored section
                // matches the stub.
                if (section.DbData != null) section.DbData.Flags &= ~WebPageSectionFlags.HandsSeparate;
            }
        }
    }

    /// <summary>Practice lesson IDs are legacy generated plans; the generated static set is retired.</summary>
    public static bool IsRetired(string? lessonOrStepId)
    {
        if (String.IsNullOrEmpty(lessonOrStepId)) return false;
        // Only the first path segment is checked, so both "practice-x" and "practice-x/right-hand"
        // count as retired. A null or empty id returns false.
        var lessonId = lessonOrStepId.Split('/')[0];
        return IsPracticeLesson(lessonId);
    }

    public const string RetiredMessage = "This practice lesson was removed.";

    public static void RefuseRetired(IZContext context, string? lessonOrStepId)
    {
        if (!IsRetired(lessonOrStepId)) return;
        throw new ParameterZException(context, RetiredMessage, null);
    }

    /// <summary>
    /// Matches on three things together: the exception type, the exact RetiredMessage text, and no
    /// inner exception.
    /// </summary>
    public static bool IsRetiredRefusal(Exception e) =>
        e is ParameterZException && e.InnerException == null && e.Message == RetiredMessage;

    /// <summary>Duplicate-free <see cref="MaxChunksPerStep"/> chunks covering the staff's notes, for per-phrase practice steps.</summary>
    public static List<ScoreChunk> PickChunks(ScorePart part, long? requiresStaffId = null)
    {
        var picked = new List<ScoreChunk>();
        var seen = new HashSet<long>();
        foreach (var segment in part.Segments)
        {
            foreach (var chunk in segment.Chunks)
            {
                // Chunks with PlayableIndex 0 or no marks are skipped. With a staff id, a chunk is
                // kept only if one of its marks on that staff has notes.
                if (chunk.PlayableIndex == 0 || !chunk.Marks.Any()) continue;
                if (requiresStaffId != null && !HasStaff(chunk, requiresStaffId.Value)) continue;
                // A PlayableIndex already picked is skipped. Segments are walked in order, so the
                // first six qualifying chunks win and the rest are not looked at.
                if (!seen.Add(chunk.PlayableIndex)) continue;
                picked.Add(chunk);
                if (picked.Count >= MaxChunksPerStep) return picked;
            }
        }
        return picked;
    }

    private static bool HasStaff(ScoreChunk chunk, long staffId) =>
        chunk.Marks.Any(m => m.MeasureStaffId == staffId && m.Notes.Any());
}
