/*
 * Decides whether the sight-reading concept page should be shown.
 */
using System;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Grading.Exercises;

/// <summary>Notation reading concept hub.</summary>
public static class SightReadingArticle
{
    public const string PageId = "exercises/sight-reading";

    /// <summary>
    /// True only for a non-null page with this id (ignoring case) that is published by now and has
    /// no redirect.
    /// </summary>
    public static bool Shows(WebPageContent page) =>
        page != null
        && string.Equals(page.Id, PageId, StringComparison.OrdinalIgnoreCase)
        && WebPageExtensions.IsPublishedAt(page.PublishedAt, DateTime.UtcNow)
        && page.RedirectToPath == null;
}
