/*
 * Every enum value above zero counts as paused. IsPauseScreenVisible is false for every source, so
 * music is hidden only for Controls.
 */
using Lib.UI;
using Pages;

namespace Components.Pausing
{
    public static class PauseSources
    {
        public static bool IsPaused(this PauseSource s) => s > 0;

        public static bool IsMusicHidden(this PauseSource s)
            => s.IsPauseScreenVisible() || s == PauseSource.Controls;

        public static bool IsPauseScreenVisible(this PauseSource s) => false;
    }
}
