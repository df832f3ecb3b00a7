using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Composition;
using Veldetro.Core.Songs.Seeds;
using Veldetro.Core.Songs.Seeds.Stubs;

namespace Veldetro.Core.Sitemap
{
    /// <summary>
    /// Which routes use Eager SPA (client-rendered from prerender stub), vs server-owned
    /// static HTML embedded in the shell body.
    /// </summary>
    public static class TuneGameRoutes
    {
        /// <summary>Every page under this directory is a live client island.</summary>
        private const string ClientIslandOnlyChildren = "synthesizers";

        private static readonly string[] EagerPrefixes =
        {
            "jam/join",
        };

        /// <summary>Sub-path only (see <see cref="IsGameRoute"/>); bare <c>exercises</c> stays the picker landing.</summary>
        private static readonly string[] EagerSubPathsOnly =
        {
            "exercises",
        };

        private static readonly string[] EagerExact =
        {
            "auth",
            "admin/synths",
            "admin/mascot",
            "start",
            "account/music",
        };

        /// <summary>Client-only routes that start the runtime at load
        /// (see <see cref="StartsClientAtLoad(string, string)"/>).</summary>
        private static readonly string[] ClientOnlyPrefixes =
        {
            "admin",
            "account/me",
            "account/instruments",
            "account/speakers",
        };

        /// <summary>Client-only interactive forms that start the runtime at load.</summary>
        private static readonly string[] ClientFormPrefixes =
        {
            "auth",
        };

        /// <summary>Whether the route is an eager SPA game route.</summary>
        public static bool IsGameRoute(string relativePath)
        {
            // The fragment check runs on the raw path, before Normalize strips everything from '#'
            // onward.
            if (IsPianoSetScoreLaunch(relativePath))
                return true;

            // Normalize returns null for null, empty or whitespace input, so such paths are never
            // game routes.
            var path = Normalize(relativePath);
            if (path == null)
                return false;

            // A lightweight exercise is a static page: the full metronome runs in-browser with no
            // IL2CPP island, so NOTHING forces the shell/bootstrap, and the page's own #play button
            // opens it inside the same page.
            if (ExerciseDefinition.IsLightweightPath(path))
                return false;

            // A piano-set picker is a static hub: the cards are real <a href> piano-set pages,
            // no IL2CPP island needed. Without this, the eager stub wipes the SSR'd tiles.
            if (IsPianoSetPicker(path))
                return false;

            // Exact match only: "auth/x" is not caught here, though ClientFormPrefixes still
            // starts the runtime for it.
            if (EagerExact.Contains(path))
                return true;
            // Matches the prefix itself or a child; the "/" stops "jam/joiner" from matching
            // "jam/join".
            if (EagerPrefixes.Any(p => path == p || path.StartsWith(p + "/", StringComparison.Ordinal)))
                return true;
            // Only children match, so bare "exercises" returns false while "exercises/pitch"
            // returns true.
            return EagerSubPathsOnly.Any(p => path.StartsWith(p + "/", StringComparison.Ordinal));
        }

        /// <summary>
        /// A piano-set picker page (<c>exercises/&lt;set-id&gt;</c>).
        /// Bare <c>exercises</c> stays the interactive picker landing (<see cref="EagerSubPathsOnly"/>).
        /// </summary>
        private static bool IsPianoSetPicker(string path)
        {
            // Ordinal comparison is enough because Normalize has already lowercased the path.
            if (!path.StartsWith("exercises/", StringComparison.Ordinal))
                return false;

            var rest = path.Substring("exercises/".Length);
            // Exactly one segment after "exercises/": "exercises/abc" can be a picker,
            // "exercises/abc/def" never is.
            return rest.Length > 0 && rest.IndexOf('/') < 0 && PianoSetIds.Contains(rest);
        }

        /// <summary>
        /// A piano-set picker link whose fragment is a <c>play-…!</c> score launch: that launch
        /// needs the client runtime even though the picker itself is static.
        /// </summary>
        private static bool IsPianoSetScoreLaunch(string relativePath)
        {
            // Returns false on null or blank input before any IndexOf call.
            if (string.IsNullOrWhiteSpace(relativePath))
                return false;

            var hashIndex = relativePath.IndexOf('#');
            if (hashIndex < 0)
                return false;

            // Everything after the first '#' is the fragment; a '?' inside it is cut off, so
            // "#play-x!?a=1" still counts as "play-x!".
            var fragment = relativePath.Substring(hashIndex + 1);
            var queryIndex = fragment.IndexOf('?');
            if (queryIndex >= 0)
                fragment = fragment.Substring(0, queryIndex);

            if (!fragment.StartsWith("play-", StringComparison.Ordinal))
                return false;
            if (!fragment.EndsWith("!", StringComparison.Ordinal))
                return false;

            // The picker test uses the path without the fragment, e.g. "exercises/abc#play-1!"
            // checks "exercises/abc".
            return IsPianoSetPicker(Normalize(relativePath) ?? "");
        }

        /// <summary>
        /// Built lazily on first use and cached; songs with ExerciseKind.None are the set ids.
        /// Later changes to the seed are not picked up.
        /// </summary>
        private static HashSet<string> PianoSetIds => _pianoSetIds ??= new HashSet<string>(
            TuneLib.ExercisesSeed.All.SelectMany(e => e.Songs).Where(s => s.ExerciseKind == ExerciseKind.None)
               .Select(s => s.Id),
            StringComparer.Ordinal);

        private static HashSet<string> _pianoSetIds;

        /// <summary>
        /// Does loading this path load an IL2CPP RUNTIME on the client?
        /// </summary>
        public static bool StartsClientAtLoad(string relativePath)
        {
            // A null query means the chord-finder return case never applies.
            return StartsClientAtLoad(relativePath, null);
        }

        /// <summary>A return query (<c>?return=</c>) makes the chord-finder tool page
        /// load the runtime in place. Two-argument helper for callers with the raw query.</summary>
        public static bool StartsClientAtLoad(string relativePath, string query)
        {
            // Game routes come first, so lightweight exercises and static pickers fall through to
            // the checks below.
            if (IsGameRoute(relativePath))
                return true;

            var path = Normalize(relativePath);
            if (path == null)
                return false;

            // Prefix rule as for EagerPrefixes: the route itself or any child, e.g. "admin" and
            // "admin/users".
            if (ClientOnlyPrefixes.Concat(ClientFormPrefixes).Any(p => path == p || path.StartsWith(p + "/", StringComparison.Ordinal)))
                return true;

            // Explicit, not inferred: everything under the synthesizer directory is the live
            // synth page, while the synthesizers landing itself is not.
            if (path.StartsWith(ClientIslandOnlyChildren + "/", StringComparison.Ordinal))
                return true;

            // Experiments are client islands: a listed route runs the runtime at load.
            if (Veldetro.Core.Experiments.RouteExperiment.All.Any(r => path == Normalize(r.Route)))
                return true;

            // Only the exact tool path loads the runtime, and only when the query carries a
            // readable return.
            return path == "tools/chord-finder"
                && CompositionReturn.TryRead(query, out _, out _);
        }

        /// <summary>
        /// Trims, drops leading slashes, lowercases, cuts at the first '?' or '#', then drops
        /// trailing slashes; "/Jam/Join/?x" becomes "jam/join".
        /// </summary>
        private static string Normalize(string relativePath)
        {
            if (string.IsNullOrWhiteSpace(relativePath))
                return null;

            // No collapse of multiple slashes or other encoding quirks.
            var path = relativePath.Trim().TrimStart('/').ToLowerInvariant();
            // Query and fragment are removed before the trailing slash trim, so "a/?q" also gives
            // "a".
            var queryStart = path.IndexOfAny(new[] { '?', '#' });
            if (queryStart >= 0)
                path = path.Substring(0, queryStart);

            // A path of only slashes ends as "", not null, so callers see an empty path that
            // matches no route.
            return path.TrimEnd('/');
        }
    }
}
