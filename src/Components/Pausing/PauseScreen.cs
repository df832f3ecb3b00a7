/*
 * Pause screen behaviour whose InflateUI hook does nothing.
 */
using Lib.Behaviours;

namespace Components.Pausing
{
    public class PauseScreen : TuneUiBehaviour
    {
        protected override void InflateUI()
        {
        }
    }
}
