/*
 * Builds and stores a page's top-nav language switch. It gathers the distinct en and es alternate
 * paths from LocaleTwins, loads in one query which of them are published, and hands that set to
 * LanguageSwitchLink.Published, whose result is saved with SetLanguageSwitch.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.WebPages.Generators;

namespace Veldetro.Core.WebPages
{
    public static class LanguageSwitchAttach
    {
        /// <summary>
        /// Resolves the page's translations and stores the switch links; they are included
        /// only when both translations are published.
        /// </summary>
        public static async Task Attach(IZContext context, WebPageContent page)
        {
            var twins = LocaleTwins.Alternates(page.Id);
            var ids = new List<string>();
            foreach (var language in new[] { "en", "es" })
                if (twins.TryGetValue(language, out var path) && !string.IsNullOrEmpty(path) && !ids.Contains(path))
                    ids.Add(path);
            // Paths are de-duplicated, so en and es mapping to the same path leave one id. Such a
            // page gets an empty switch without touching the database.
            if (ids.Count < 2)
            {
                page.SetLanguageSwitch(new List<LanguageSwitchLink>());
                return;
            }

            // The query returns only the published rows among those ids, so any id missing from
            // the result counts as unpublished.
            var targets = await DataModelLoader.LoadDataModelsAsync<WebPageContent>(
                context.QueryFor<WebPageContent>().FilterKeyIn("Id", ids.ToArray()).FilterIsPublished());
            var published = new HashSet<string>(StringComparer.Ordinal);
            foreach (var target in targets) published.Add(target.Id);
            // Published keeps only the paths this set contains, and returns an empty list when
            // fewer than two are left.
            page.SetLanguageSwitch(LanguageSwitchLink.Published(page.Id, published.Contains));
        }
    }
}
