/*
 * Artist flag bits; only None, zero, is defined.
 */
using System;

namespace Veldetro.Core.Songs.SongCredits
{
    [Flags]
    public enum ArtistFlag : uint
    {
        None = 0
    }
}
