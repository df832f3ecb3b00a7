namespace IZ.Core.Game
{
    /// <summary>Where the app's installers are downloaded from.</summary>
    public class DownloadsOptions
    {
    }
}
