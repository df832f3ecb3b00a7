/*
 * Gathers small stateless helpers around compositions, alongside two data holders: a result holder
 * for a built score, naming rules for part ids and download files, parsing and building the return
 * path that carries a draft through signup, the test that decides whether a draft may be pruned,
 * and analytics parameters. Every helper is a static function of its arguments only, so any of
 * them may be called in any order. Download names reach the Content-Disposition header only after
 * Sanitize has stripped punctuation, and a return query is accepted only when it holds exactly one
 * valid draft id and one non-zero revision.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;

namespace Veldetro.Core.Songs.Composition
{
    /// <summary>The pure result of identifying and quantizing completed events.</summary>
    public sealed class CompositionBuilt
    {
        public List<CompositionNotice> Notices { get; set; } = new();
        public List<CompositionPerformanceNote> Performance { get; set; } = new();
        public Score? Score { get; set; }
        public string? Refused { get; set; }
    }

    /// <summary>Draft identity and neutral file names for MusicXML and MIDI.</summary>
    public static class CompositionNames
    {
        public const string PartPrefix = "piano-";
        /// <summary>Draft reads, saves and exports change as the learner works and must not be shared.</summary>
        public const string CacheControl = "private, no-store";

        /// <summary>
        /// Invariant culture keeps the digits ASCII under any locale; revision 7 gives "piano-7".
        /// </summary>
        public static string PartId(uint revision)
        {
            return PartPrefix + revision.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Formats other than the three named ones fall through to ".musicxml"; "Rain, again!" with
        /// Midi gives "Rain again.mid".
        /// </summary>
        public static string FileName(string title, CompositionFormat format)
        {
            var stem = Sanitize(title);
            if (format == CompositionFormat.PerformanceMidi) return stem + "-performance.mid";
            if (format == CompositionFormat.Midi) return stem + ".mid";
            if (format == CompositionFormat.Pdf) return stem + ".pdf";
            return stem + ".musicxml";
        }

        /// <summary>
        /// Only Pdf and MusicXml get their own types; both MIDI formats and any other value map to
        /// audio/midi.
        /// </summary>
        public static string ContentType(CompositionFormat format)
        {
            return format == CompositionFormat.Pdf ? "application/pdf"
                : format == CompositionFormat.MusicXml ? "application/vnd.recordare.musicxml+xml"
                : "audio/midi";
        }

        /// <summary>
        /// The name is placed between quotes as given; names built by FileName contain no quote
        /// because Sanitize removes them.
        /// </summary>
        public static string Disposition(string fileName) => "attachment; filename=\"" + fileName + "\"";

        /// <summary>Punctuation is removed, including quotes, so no user title can leave the file name or form
        /// a Content-Disposition parameter.</summary>
        public static string Sanitize(string? title)
        {
            // Null, empty or whitespace-only titles fall back to a fixed stem.
            if (string.IsNullOrWhiteSpace(title)) return "composition";
            var text = new System.Text.StringBuilder();
            // Keeps letters, digits, spaces, hyphens and underscores; "  Night: Rain?! " becomes
            // "Night Rain".
            foreach (var c in title.Trim())
            {
                if (char.IsLetterOrDigit(c) || c == ' ' || c == '-' || c == '_') text.Append(c);
                // The cap counts kept characters, so long runs of dropped punctuation do not
                // shorten the stem.
                if (text.Length >= 80) break;
            }
            // Trimming again removes spaces left where punctuation was dropped, as "Hi !" keeps
            // "Hi " and ends as "Hi"; a title of only punctuation ends empty and falls back.
            var stem = text.ToString().Trim();
            return stem.Length == 0 ? "composition" : stem;
        }
    }

    public static class CompositionReturn
    {
        /// <summary>The stable signed-out destination; kept lower case like the real client routes.</summary>
        public const string ToolPath = "tools/chord-finder";

        /// <summary>Accepts exactly the two identifiers the saver emits; these feed SavedId, the client's own
        /// lookup argument.</summary>
        public static bool TryRead(string? query, out string? draftId, out uint? revision)
        {
            draftId = null;
            revision = null;
            if (string.IsNullOrWhiteSpace(query)) return false;
            // "?draft=abc&rev=3" yields "abc" and 3 when "abc" passes CheckSaveId; pairs with
            // other keys are ignored but still must have exactly one '='.
            foreach (var pair in query.TrimStart('?').Split('&'))
            {
                var parts = pair.Split('=');
                // A bare key or a value holding '=' rejects the whole query, not just that pair.
                if (parts.Length != 2) return false;
                if (parts[0] == "draft")
                {
                    // A repeated draft key fails rather than overwriting the first.
                    if (draftId != null || !CompositionIdentity.CheckSaveId(parts[1])) return false;
                    draftId = parts[1];
                }
                else if (parts[0] == "rev")
                {
                    // NumberStyles.None refuses signs, spaces and separators, and zero is refused
                    // too, so "rev=+3", "rev= 3" and "rev=0" all fail.
                    if (revision.HasValue || !uint.TryParse(parts[1], System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out var parsed) || parsed == 0) return false;
                    revision = parsed;
                }
            }
            // A query with only one of the two keys is rejected.
            return draftId != null && revision.HasValue;
        }

        /// <summary>
        /// A null or empty draft gives just "/tools/chord-finder"; "abc" at revision 3 gives
        /// "/tools/chord-finder?draft=abc&amp;rev=3".
        /// </summary>
        public static string Path(string? draftId, uint revision)
        {
            return string.IsNullOrEmpty(draftId) ? "/" + ToolPath
                : "/" + ToolPath + "?draft=" + draftId + "&rev=" + revision.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public static class CompositionPrune
    {
        /// <summary>Only a stale, unreleased anonymous-browser draft is ever eligible.</summary>
        public static bool ShouldPrune(bool hidden, bool deleted, bool released, bool userIsReal, bool migrated, bool revisionMoved, DateTime updatedAt, DateTime now)
        {
            // Every flag must be in its draft state and the last update at least seven full days
            // old, with exactly seven days counting; updated on the 1st at noon, it becomes
            // eligible on the 8th at noon.
            return hidden && !deleted && !released && !userIsReal && !migrated && !revisionMoved
                && updatedAt.AddDays(7) <= now;
        }
    }

    /// <summary>
    /// Format and Outcome are filled by the session's analytics emitters.
    /// </summary>
    public sealed class CompositionEventParams : IZ.Core.Observability.Analytics.BaseParams
    {
        public string? Format { get; set; }
        public string? Outcome { get; set; }
    }
}
