using System;

namespace Veldetro.Core.Users
{
    /// <summary>
    /// Author and Internal are set by the server only; the others record the user's progress.
    /// </summary>
    [Flags]
    public enum TuneUserFlag : ulong
    {
        None = 0,
        Author = 1 << 0,
        Internal = 1 << 1,
        PlayedSong = 1 << 2,
        Onboarded = 1 << 3
    }
}
