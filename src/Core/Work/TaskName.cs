namespace Veldetro.Core.Work
{
    /// <summary>
    /// The kinds of background task the queue holds.
    /// </summary>
    public enum TaskName
    {
        DownloadSong,
    }
}
