// Stand-in for the program's server: its recommendations and first-session paths, from the seeded lessons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Engagement;
using Veldetro.Core.Lessons;
using Veldetro.Core.Users;

namespace Veldetro.Server
{
    /// <summary>
    /// Recommends the next step of each lesson the user has not finished, the lessons in their
    /// onboarding priority; a first-session path is the steps of the lesson that the lesson
    /// files offer to the learner's goal and level.
    /// </summary>
    public class EngagementSource : IEngagementSource
    {
        public const string PolicyVersion = "stand-in-1";

        public async Task<List<Recommendation>> Recommend(IZContext context, TuneUser user, int count)
        {
            List<LessonProgress> progress = user == null ? new List<LessonProgress>()
                : (await context.QueryFor<LessonProgress>().LoadDataModelsAsync()).Where(p => p.UserId == user.Id).ToList();
            var recommendations = new List<Recommendation>();
            foreach (Lesson lesson in await PublishedLessons(context))
            {
                LessonProgress done = progress.FirstOrDefault(p => p.LessonId == lesson.Id);
                if (done?.IsComplete == true)
                {
                    continue;
                }
                LessonStep next = lesson.Steps.OrderBy(s => s.Order).FirstOrDefault(s => s.Order >= (done?.CurrentStepOrder ?? 0));
                if (next == null || recommendations.Count >= count)
                {
                    continue;
                }
                recommendations.Add(new Recommendation
                {
                    Context = context,
                    Kind = RecommendationKind.LessonStep,
                    ContentId = next.Id,
                    Path = next.WebPageContentId,
                    Title = next.WebPageContent?.Title ?? lesson.Title,
                    Reason = done == null ? $"Start {lesson.Title}" : $"Next in {lesson.Title}",
                    Slot = recommendations.Count,
                    Score = 1.0 / (recommendations.Count + 1),
                    PolicyVersion = PolicyVersion,
                });
            }
            return recommendations;
        }

        public async Task<OnboardingPath> ChoosePath(IZContext context, TuneUser user, UserOnboarding onboarding)
        {
            List<Lesson> lessons = await PublishedLessons(context);
            var goal = onboarding.Goal == OnboardingGoal.Unknown ? OnboardingGoalFlags.None : (OnboardingGoalFlags)(1u << ((int)onboarding.Goal - 1));
            var level = onboarding.Level == OnboardingLevel.Unknown ? OnboardingLevelFlags.None : (OnboardingLevelFlags)(1u << ((int)onboarding.Level - 1));
            Lesson lesson = lessons.FirstOrDefault(l => (goal == 0 || l.OnboardingGoals.HasFlag(goal)) && (level == 0 || l.OnboardingLevels.HasFlag(level)))
                ?? lessons.FirstOrDefault();
            return new OnboardingPath
            {
                Context = context,
                Onboarding = onboarding,
                LessonId = lesson?.Id,
                LessonPath = lesson?.WebPageContentId,
                Device = onboarding.Device,
                PolicyVersion = PolicyVersion,
                Steps = lesson == null ? new List<OnboardingStep>() : lesson.Steps.OrderBy(s => s.Order).Select(s => new OnboardingStep
                {
                    Context = context,
                    Kind = RecommendationKind.OnboardingStep,
                    ContentId = s.Id,
                    Path = s.WebPageContentId,
                    Title = s.WebPageContent?.Title ?? lesson.Title,
                    Reason = $"Part of {lesson.Title}",
                }).ToList(),
            };
        }

        private static async Task<List<Lesson>> PublishedLessons(IZContext context) =>
            (await context.QueryFor<Lesson>().Fetch(l => l.WebPageContent).Fetch(l => l.Steps).ThenFetch(s => s.WebPageContent).LoadDataModelsAsync())
                .Where(l => l.WebPageContent?.PublishedAt != null && l.WebPageContent.PublishedAt < DateTime.UtcNow)
                .OrderByDescending(l => l.OnboardingPriority).ThenBy(l => l.Id, StringComparer.Ordinal)
                .ToList();
    }
}
