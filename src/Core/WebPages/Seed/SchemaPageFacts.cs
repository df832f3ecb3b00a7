using System;
using System.Collections.Generic;

namespace Veldetro.Core.WebPages.Seed
{
    /// <summary>
    /// What a page's schema graph is derived from: its own fields, its sections, and for a lesson root its steps.
    /// </summary>
    public class SchemaPageFacts
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Preview { get; set; }
        public string ImageUrl { get; set; }
        public DateTime? PublishedAt { get; set; }
        public DateTime? ModifiedAt { get; set; }
        public List<Breadcrumb> Breadcrumbs { get; set; } = new List<Breadcrumb>();
        public bool IsLessonRoot { get; set; }
        public bool IsLessonStep { get; set; }
        public List<SchemaSectionFacts> Sections { get; set; } = new List<SchemaSectionFacts>();
        public List<string> LessonStepIds { get; set; } = new List<string>();
        public List<string> LessonTeachingGoals { get; set; } = new List<string>();
        public decimal? WorkloadSeconds { get; set; }
    }
}
