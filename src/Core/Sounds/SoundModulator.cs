/*
 * Base for time-bounded changes to a Sound: each subclass gives its duration as Td, and through
 * SoundAtTime the sound it makes from a given sound at time ts.
 */
using IZ.Core.Data;
using Veldetro.Core.Time;

namespace Veldetro.Core.Sounds
{
    /// <summary>
    /// SoundModulator.
    /// </summary>
    public abstract class SoundModulator : ModelId, IMicroTimeDuration
    {
        #region | Constructors |

        protected SoundModulator() : base(null, null)
        {
        }

        #endregion

        #region | IMicroTimeDuration |

        /// <inheritdoc />
        public abstract decimal Td { get; }

        #endregion

        #region | Instances |

        /// <summary>
        /// SoundAtTime.
        /// </summary>
        public abstract Sound SoundAtTime(Sound sound, float ts);

        #endregion
    }
}
