namespace Veldetro.Client
{
    /// <summary>Where the user's music display choice stands with the server.</summary>
    public enum MusicDisplayStatus
    {
        Synced,
        Unsaved,
        Saving,
        Conflict,
    }
}
