using System;
using System.Linq;
using System.Linq.Expressions;
using IZ.Core.Data;
using Veldetro.Core.WebPages;
using Logger = Serilog.ILogger;

namespace Veldetro.Core.Lessons {
  public static class LessonQueryExtensions {
    /// <summary>
    /// Restricts the query to published lessons, ordered by skill level and
    /// then title, excluding the practice-* exercises.
    /// </summary>
    public static IZQueryable<Veldetro.Core.Lessons.Lesson> Browse(this IZQueryable<Veldetro.Core.Lessons.Lesson> q){
      return BrowseQuery(q).AsZQueryable(q.QueryProvider);
    }
    internal static IQueryable<Veldetro.Core.Lessons.Lesson> BrowseQuery(IQueryable<Veldetro.Core.Lessons.Lesson> q){
      // Published means PublishedAt is set and earlier than now in UTC. Lessons with ids starting
      // "practice-" are left out of browsing.
      return q.Where(p => p.WebPageContent.PublishedAt != null && p.WebPageContent.PublishedAt < DateTime.UtcNow).Where(p => !p.Id.StartsWith("practice-")).OrderBy(p => p.SkillLevel).ThenBy(p => p.Title);
    }
  }
}
