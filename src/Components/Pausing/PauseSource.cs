using System;

namespace Components.Pausing
{
    /// <summary>
    /// Independent causes of a pause; the app stays paused while any of them is set.
    /// </summary>
    [Flags]
    public enum PauseSource
    {
        None = 0,
        User = 1,
        Controls = 2,
    }
}
