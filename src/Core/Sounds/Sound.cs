using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Sounds
{
    /// <summary>
    /// Sound.
    /// </summary>
    public class Sound
    {
        #region | Properties |

        /// <summary>
        /// Pitch / Note.
        /// </summary>
        public NotePitch Pitch { get; set; }

        /// <summary>
        /// VolumePercent.
        /// </summary>
        public decimal? Volume { get; set; }

        #endregion

    }
}
