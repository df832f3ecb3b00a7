namespace Veldetro.Core.Engraving;
/// <summary>
/// Score-rendering mode.
/// </summary>
public enum EngravingVisualization
{
    /// <summary>
    /// Zero default, so an account with no preference reads as None, not InfiniteScroll.
    /// </summary>
    None = 0,
    InfiniteScroll = 1,
    /// <summary>
    /// A centered score at the appearance <c>EngravingFlags</c> names. A smooth list backdrop
    /// surrounds it; the renderer supplies source-derived performance position and tempo,
    /// optional looping, optional staff separation, and the native frame cadence.
    /// </summary>
    SheetMusic = 2,
    /// <summary>The author-facing diagnostic falling-key view; it is never the learner's default.</summary>
    FallingKeys = 3,
}
