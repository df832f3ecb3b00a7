using System;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// Catalogue page role for one committed score under a song or instrument slot.
    /// <see cref="Unspecified"/> is the default.
    /// </summary>
    public enum ScoreArrangementKind
    {
        Unspecified = 0,
        Simplified = 1,
        Standard = 2,
        Advanced = 3,
    }

    public static class ScoreArrangementKinds
    {
        /// <summary>
        /// Most committed arrangement pages a song or per-instrument slot may offer.
        /// </summary>
        public const int MaxManaged = 3;

        /// <summary>
        /// Bounded URL-probe list when the active arrangement route is a fallback.
        /// </summary>
        public const int PageProbeLimit = 4;

        /// <summary>
        /// Max score ids in one page-probe load (client batch size).
        /// </summary>
        public const int MaxPageIdBatch = 32;

        /// <summary>Tab order when offering several committed pages.</summary>
        public static int DisplayOrder(ScoreArrangementKind kind)
        {
            // Unspecified and unknown kinds sort after the named tabs.
            switch (kind)
            {
                case ScoreArrangementKind.Simplified:
                    return 0;
                case ScoreArrangementKind.Standard:
                    return 1;
                case ScoreArrangementKind.Advanced:
                    return 2;
                default:
                    return 99;
            }
        }

        /// <summary>
        /// Tab label for catalogue arrangement navigation.
        /// </summary>
        public static string DisplayLabel(ScoreArrangementKind kind)
        {
            switch (kind)
            {
                case ScoreArrangementKind.Simplified:
                    return "Simplified";
                case ScoreArrangementKind.Standard:
                    return "Standard";
                case ScoreArrangementKind.Advanced:
                    return "Advanced";
                default:
                    return "Arrangement";
            }
        }

        /// <summary>
        /// Accepts names in any case with surrounding spaces, and "easy" and "original" as aliases;
        /// on failure kind is Unspecified.
        /// </summary>
        public static bool TryParseLabel(
            string text,
            out ScoreArrangementKind kind)
        {
            kind = ScoreArrangementKind.Unspecified;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            switch (text.Trim().ToLowerInvariant())
            {
                case "simplified":
                case "easy":
                    kind = ScoreArrangementKind.Simplified;
                    return true;
                case "standard":
                case "original":
                    kind = ScoreArrangementKind.Standard;
                    return true;
                case "advanced":
                    kind = ScoreArrangementKind.Advanced;
                    return true;
                default:
                    return false;
            }
        }
    }
}
