namespace Veldetro.Core.Songs.Sources
{
    /// <summary>
    /// The sites scores are scraped from; Max ends the list, so the values run on from 0.
    /// </summary>
    public enum SourceSite
    {
        MuseScore = 0,
        Max
    }
}
