using System;

namespace Veldetro.Core
{
    /// <summary>
    /// First-time hints already shown to the user, one bit each.
    /// </summary>
    [Flags]
    public enum TuneFtuiFlags
    {
        None = 0
    }
}
