/*
 * Adds a ToGradingOptions extension that forwards any playable to GradingOptions.ForPlayable.
 */
namespace Veldetro.Core.Songs.Scores.Playables;

using Grading.Gradings;

public static class PlayableExtensions
{
    public static GradingOptions ToGradingOptions(this IAmPlayable playable) =>
        GradingOptions.ForPlayable(playable);
}
