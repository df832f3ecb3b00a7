using System;

namespace Veldetro.Core.Users
{
    /// <summary>
    /// Where the program runs: the installed app or the web build.
    /// </summary>
    [Flags]
    public enum TuneSurface
    {
        App = 1,
        Web = 2
    }
}
