using System;

namespace Veldetro.Core.Songs.Scores.Segmentation
{
    /// <summary>
    /// MelodyIntro marks a chunk that introduces the melody on its own.
    /// </summary>
    [Flags]
    public enum ChunkFlags : ulong
    {
        None = 0,
        MelodyIntro = 1 << 0
    }
}
