/*
 * Maps a nullable visualization onto the three choices a learner may pick, falling back to
 * InfiniteScroll for null or any other value. Label and Slug both pass through Normalize, so
 * unsupported values display as horizontal scroll.
 */
using System.Collections.Generic;

namespace Veldetro.Core.Engraving
{
    /// <summary>
    /// Pure, client-agnostic policy for the learner's music display preference.
    /// It owns no storage. Player prefs, websites and future native clients can
    /// persist the same invariant stable identifier independently.
    /// </summary>
    public static class MusicDisplay
    {
        public const EngravingVisualization Default = EngravingVisualization.InfiniteScroll;
        public const string Title = "Music display";

        /// <summary>
        /// FromLabel walks this list in order.
        /// </summary>
        public static readonly IReadOnlyList<EngravingVisualization> Choices = new[]
        {
            EngravingVisualization.InfiniteScroll,
            EngravingVisualization.SheetMusic,
            EngravingVisualization.FallingKeys,
        };

        public static bool IsSupported(EngravingVisualization? value) =>
            value is EngravingVisualization.InfiniteScroll or EngravingVisualization.SheetMusic or EngravingVisualization.FallingKeys;

        public static EngravingVisualization Normalize(EngravingVisualization? value) =>
            IsSupported(value) ? value.Value : Default;

        public static string Label(EngravingVisualization? value) => Normalize(value) switch
        {
            EngravingVisualization.SheetMusic => "Sheet music",
            EngravingVisualization.FallingKeys => "Falling keys",
            _ => "Horizontal scroll",
        };

        public static string Slug(EngravingVisualization? value) => Normalize(value) switch
        {
            EngravingVisualization.SheetMusic => "sheet",
            EngravingVisualization.FallingKeys => "falling",
            _ => "horizontal",
        };

        /// <summary>
        /// Reverses Label by exact, case-sensitive comparison against each choice; an unknown or
        /// null label returns null, while "Horizontal scroll" yields InfiniteScroll.
        /// </summary>
        public static EngravingVisualization? FromLabel(string label)
        {
            foreach (var choice in Choices)
            {
                if (Label(choice) == label)
                {
                    return choice;
                }
            }

            return null;
        }
    }
}
