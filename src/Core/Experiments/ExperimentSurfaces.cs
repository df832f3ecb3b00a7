using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Veldetro.Core.Experiments
{
    /// <summary>
    /// The canonical surface names. A surface names what an experiment touched, not when or where.
    /// <list type="bullet">
    /// <item><description><c>page:&lt;path&gt;</c>        — a page-scoped experiment</description></item>
    /// <item><description><c>funnel:&lt;from&gt;-&lt;to&gt;</c>  — downstream of a named stage pair (<c>landed-gameloaded</c>, <c>firstnote-signedup</c>)</description></item>
    /// <item><description><c>retention:d1</c> / <c>retention:d3</c> / <c>retention:d7</c> — D1/D3/D7 retention</description></item>
    /// <item><description><c>search:indexing</c> / <c>search:ctr</c> / <c>search:clicks</c> — indexing, CTR, clicks</description></item>
    /// <item><description><c>other:&lt;yyyymmdd&gt;:&lt;rank&gt;</c> — a weekly <c>Leak</c> that matches nothing, unique per week</description></item>
    /// </list>
    /// </summary>
    public static class ExperimentSurfaces
    {
        /// <summary>
        /// The funnel stages a pairwise slug is built from, in funnel order. A named pair slugs as
        /// <c>funnel:&lt;from&gt;-&lt;to&gt;</c>.
        /// </summary>
        public static readonly IReadOnlyList<string> Stages = new[]
        {
            "Landed", "GameLoaded", "FirstNote", "AttemptStarted", "AttemptCompleted", "SignedUp",
        };

        /// <summary>
        /// True when two experiments touching the same surface conflict. A real surface collides; an
        /// <c>other:</c> bucket collides with nothing.
        /// </summary>
        public static bool Conflicts(string surface) =>
            !string.IsNullOrEmpty(surface) && !surface.StartsWith("other:", StringComparison.Ordinal);

        /// <summary>
        /// The one slug a given week gives an unmatched Leak at a given rank — unique, so an
        /// <c>other:</c> bucket never collides with another.
        /// </summary>
        public static string Other(DateTime week, int rank) =>
            "other:" + week.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ":" + rank.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Names the surface a Leak falls into, by regex over its phrasing with a metric-tag fallback.
        /// </summary>
        /// <param name="leak">The Leak's text.</param>
        /// <param name="metric">The metric tag (<c>d7</c>, <c>ctr</c>, <c>position</c>, <c>clicks</c>) — the fallback for a Leak phrased too loosely to slug directly.</param>
        /// <param name="normalizePage">Maps a matched path to its page name. Null skips the page branch.</param>
        /// <returns>A canonical surface name, or null when the Leak names nothing slug-able.</returns>
        public static string? FromLeak(string? leak, string? metric = null, Func<string, string>? normalizePage = null)
        {
            // Null is handled as empty text. With empty text, only the metric fallback can produce
            // a surface.
            var text = (leak ?? "").Trim();

            // A stage pair: "from → to" or "from->to" at the start.
            var pair = Regex.Match(text, @"^(\w+)\s*(?:→|->)\s*(\w+)\b", RegexOptions.IgnoreCase);
            // Both words must be known stages. An unknown pair falls through to the checks below
            // instead of returning.
            if (pair.Success)
            {
                // Each name takes the canonical casing from Stages, so "landed->signedup" slugs as
                // "funnel:landed-signedup".
                string? from = null, to = null;
                foreach (var stage in Stages)
                {
                    if (string.Equals(stage, pair.Groups[1].Value, StringComparison.OrdinalIgnoreCase)) from = stage;
                    if (string.Equals(stage, pair.Groups[2].Value, StringComparison.OrdinalIgnoreCase)) to = stage;
                }
                if (from != null && to != null)
                    return $"funnel:{from.ToLowerInvariant()}-{to.ToLowerInvariant()}";
            }

            // Retention days are checked before search and page, so a Leak that mentions both D7
            // and a path slugs as retention.
            var day = Regex.Match(text, @"\bD(1|3|7)\b", RegexOptions.IgnoreCase);
            if (day.Success) return "retention:d" + day.Groups[1].Value;

            if (Regex.IsMatch(text, @"\b(indexing|crawl)\b", RegexOptions.IgnoreCase)) return "search:indexing";

            // A single URL path of two or more segments, a leading slash allowed.
            var paths = Regex.Matches(text, @"(?<![\w/])/?[\p{L}_-][\p{L}\p{N}_-]*(?:/[\p{L}\p{N}_-]+)+/?");
            // Exactly one path is required. Two or more paths are ambiguous and fall through to
            // the metric fallback.
            if (paths.Count == 1 && normalizePage != null)
            {
                var page = "page:" + normalizePage(paths[0].Value);
                // A page slug longer than 64 characters returns null rather than falling through
                // to the metric fallback.
                return page.Length <= 64 ? page : null;
            }

            if (string.Equals(metric, "d7", StringComparison.OrdinalIgnoreCase)) return "retention:d7";
            if (string.Equals(metric, "ctr", StringComparison.OrdinalIgnoreCase)) return "search:ctr";
            // "position" deliberately shares the ctr surface.
            if (string.Equals(metric, "position", StringComparison.OrdinalIgnoreCase)) return "search:ctr";
            if (string.Equals(metric, "clicks", StringComparison.OrdinalIgnoreCase)) return "search:clicks";
            return null;
        }
    }
}
