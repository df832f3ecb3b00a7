using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Lessons;
using Veldetro.Core.Lessons.Seed;

namespace Veldetro.Core.WebPages.Seed
{
    /// <summary>
    /// Fills a lesson root's course facts from the stored lesson rather than from its files.
    /// </summary>
    public static class LessonCourseFacts
    {
        public static async Task Fill(IZContext context, SchemaPageFacts facts, string lessonId)
        {
            facts.LessonStepIds = new List<string>();
            facts.LessonTeachingGoals = new List<string>();
            var lesson = await DataModelLoader.LoadModelId<Lesson>(context, lessonId, false);
            if (lesson == null) return;

            var published = new List<LessonStep>();
            var now = ZEnv.Now;
            foreach (var step in (await lesson.GetSteps()).OrderBy(s => s.Order))
            {
                var page = await step.GetWebPageContent();
                if (!WebPageExtensions.IsPublishedAt(page.PublishedAt, now)) continue;
                published.Add(step);
                // A step whose page lies outside the lesson is written in its absolute form, as in _lesson.json.
                var path = lesson.GetStepPath(step);
                facts.LessonStepIds.Add(path.StartsWith(lesson.GetPath() + "/", StringComparison.Ordinal)
                    ? lesson.GetStepSlug(step)
                    : "/" + path);
                if (!string.IsNullOrWhiteSpace(page.Title) && !facts.LessonTeachingGoals.Contains(page.Title))
                    facts.LessonTeachingGoals.Add(page.Title);
            }

            facts.WorkloadSeconds = LessonWorkloadResolver.ResolveSeconds(context, facts.Id, published);
        }
    }
}
