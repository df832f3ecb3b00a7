using System;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// What a section holds and how it is shown: its heading level below the default, whether it
    /// plays music or a video, and whether its music is practised hands separately.
    /// </summary>
    [Flags]
    public enum WebPageSectionFlags : uint
    {
        None = 0,
        Heading4 = 1 << 0,
        Heading5 = 1 << 1,
        Heading6 = 1 << 2,
        Playable = 1 << 3,
        Video = 1 << 4,
        HandsSeparate = 1 << 5,
    }
}
