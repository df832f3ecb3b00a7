/*
 * Builds named query results for lessons: a single published lesson by ID, and the list of lessons
 * for browsing with their steps and page content loaded.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Linq.Expressions;
using IZ.Core.Auth;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages;
using Logger = Serilog.ILogger;

namespace Veldetro.Core.Lessons {
  public class LessonQuery : ZQueryBase {
    public LessonQuery(IZContext context) : base(context) {
    }

    /// <summary>
    /// Gets a resolver for a Lesson, by ID
    /// </summary>
    /// <param name="id">The id of the Lesson to get.</param>
    /// <returns>An IZResult that resolves to a Lesson.</returns>
    public IZResult<Veldetro.Core.Lessons.Lesson> GetLesson(string id) {
      return Result<Veldetro.Core.Lessons.Lesson>(nameof(GetLesson), (set) => {
        // The retired-lesson check runs before the query is built, so a retired ID is refused
        // without loading anything.
        Veldetro.Core.Lessons.Seed.PracticeLessons.RefuseRetired(this.Context, id);
        // Both page contents are fetched; the filter drops lessons whose content has no publish
        // time or one not yet reached in UTC.
        return DataModelLoader.QueryForId<Veldetro.Core.Lessons.Lesson>(this.Context, id).Fetch(l => l.WebPageContent).Fetch(l => l.CompletePageContent).Filter(p => p.WebPageContent.PublishedAt != null && p.WebPageContent.PublishedAt < DateTime.UtcNow).LoadRequiredDataModelAsync();
      }, new object[]{id});
    }
    public IZResult<System.Collections.Generic.List<Veldetro.Core.Lessons.Lesson>> GetLessons() {
      return Result<System.Collections.Generic.List<Veldetro.Core.Lessons.Lesson>>(nameof(GetLessons), (set) => {
        // Browse applies the same publish filter, drops "practice-" IDs and orders by skill level,
        // then title.
        return this.Context.QueryFor<Veldetro.Core.Lessons.Lesson>(null, DataModelTracking.Full).Fetch(l => l.Steps).Fetch(l => l.WebPageContent).Browse().LoadDataModelsAsync();
      }, new object[]{});
    }
  }
}
