/*
 * Rebuilds the derivable part of a page's schema.org graph from its SchemaPageFacts. Derive drops
 * each incoming item of a type it builds itself and fills the unset fields of the first WebPage
 * item. It then appends a breadcrumb list, one video object per section with a video, and a course
 * for a lesson root with steps. Each derived id is the page URL plus a fragment, so the same facts
 * give the same ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using IZ.Core.Contexts;
using IZ.Core.Navigation.SchemaOrg;
using Veldetro.Core.WebPages.Videos;

namespace Veldetro.Core.WebPages.Seed
{
    /// <summary>
    /// Builds the parts of a page's schema graph that follow from its facts (breadcrumbs, section videos, the
    /// course of a lesson root); hand-written items are kept as they are.
    /// </summary>
    public static class SchemaDeriver
    {
        public const string SiteUrl = "https://songsite.example";
        private const string LessonsPrefix = "lessons/";

        public static readonly HashSet<string> CreativeWorkTypes = new HashSet<string>(StringComparer.Ordinal)
        {
            "CreativeWork", "WebPage", "Article", "Course", "VideoObject", "LearningResource",
        };

        /// <summary>
        /// Input items of these types are discarded and rebuilt from the facts, so a hand-written
        /// breadcrumb, video or course never sits beside a derived one.
        /// </summary>
        private static readonly HashSet<string> DerivedTypes = new HashSet<string>(StringComparer.Ordinal)
        {
            "BreadcrumbList", "VideoObject", "Course",
        };

        /// <summary>
        /// Leading slashes are trimmed, so "/a/b" and "a/b" both give the base plus "/a/b".
        /// </summary>
        public static string Url(string path) => SiteUrl + "/" + path.TrimStart('/');

        /// <summary>
        /// A lesson root is a page directly under lessons/ that declares its steps in a _lesson.json.
        /// </summary>
        public static bool IsLessonRoot(string pageId, bool hasLessonMeta) =>
            hasLessonMeta && pageId != null && pageId.StartsWith(LessonsPrefix, StringComparison.Ordinal)
            && pageId.Length > LessonsPrefix.Length && pageId.IndexOf('/', LessonsPrefix.Length) < 0;

        /// <summary>
        /// Returns a new list, but its WebPage item is the caller's own object, filled in place.
        /// items, facts, facts.Id and the facts' Breadcrumbs, Sections and LessonStepIds lists must
        /// be non-null, or this throws.
        /// </summary>
        public static List<SchemaItemJson> Derive(IZContext context, SchemaPageFacts facts, List<SchemaItemJson> items)
        {
            var pageUrl = Url(facts.Id);
            // A null Type compares as empty, so untyped items are kept.
            var derived = items.Where(i => !DerivedTypes.Contains(i.Type ?? "")).ToList();
            // Only the first WebPage item gets defaults, and ??= leaves fields that are already
            // set alone.
            var page = derived.FirstOrDefault(i => i.Type == "WebPage");
            if (page != null)
            {
                page.Name ??= facts.Title;
                page.Description ??= facts.Preview;
                page.Url ??= pageUrl;
            }

            if (facts.Breadcrumbs.Count > 0)
            {
                var list = new SchemaBreadcrumbListJson { Context = context, Type = "BreadcrumbList", Id = pageUrl + "#breadcrumbs" };
                foreach (var crumb in facts.Breadcrumbs)
                {
                    // Position is the list length plus one, so the crumbs number 1, 2, 3 in order.
                    var element = new Dictionary<string, object>
                    {
                        { "@type", "ListItem" }, { "position", list.ItemListElement.Count + 1 }, { "name", crumb.Title },
                    };
                    if (crumb.Path != null) element["item"] = Url(crumb.Path);
                    list.ItemListElement.Add(element);
                }
                derived.Add(list);
            }

            foreach (var section in facts.Sections.Where(s => s.Video != null))
            {
                // The id is the page URL, "#" and the slug, and a null heading falls back to the
                // page title. The duration is rounded to whole seconds with banker's rounding, so
                // 125.4 gives PT2M5S and 62.5 gives PT1M2S.
                derived.Add(new SchemaVideoJson
                {
                    Context = context,
                    Type = "VideoObject",
                    Id = pageUrl + "#" + section.Slug,
                    Name = section.Heading ?? facts.Title,
                    Description = facts.Preview,
                    Url = section.Video.Url,
                    Image = section.Video.PosterUrl,
                    Duration = section.Video.DurationSeconds > 0
                        ? XmlConvert.ToString(TimeSpan.FromSeconds(Math.Round(section.Video.DurationSeconds)))
                        : null,
                });
            }

            // The course needs both the lesson-root flag and at least one step id.
            if (facts.IsLessonRoot && facts.LessonStepIds.Count > 0)
            {
                // Empty teaching goals, or a null or non-positive workload, leave Teaches or
                // TimeRequired null. A step id starting with "/" is site-absolute: "/songs/x"
                // links the base plus "/songs/x", while "intro" on page lessons/guitar links
                // lessons/guitar/intro.
                derived.Add(new SchemaCourseJson
                {
                    Context = context,
                    Type = "Course",
                    Id = pageUrl + "#course",
                    Name = facts.Title,
                    Description = facts.Preview,
                    Url = pageUrl,
                    Image = facts.ImageUrl,
                    Teaches = facts.LessonTeachingGoals.Count > 0 ? facts.LessonTeachingGoals : null,
                    TimeRequired = facts.WorkloadSeconds is decimal seconds && seconds > 0
                        ? XmlConvert.ToString(TimeSpan.FromSeconds((double)Math.Round(seconds)))
                        : null,
                    HasPart = facts.LessonStepIds
                        .Select(step => new SchemaIdJson
                        {
                            Type = "LearningResource",
                            Id = Url(step.StartsWith('/') ? step.TrimStart('/') : facts.Id + "/" + step),
                        })
                        .ToList(),
                });
            }

            // Kept input items come first, then the breadcrumbs, the videos and the course.
            return derived;
        }
    }
}
