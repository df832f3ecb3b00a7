namespace Veldetro.Core.Users
{
    /// <summary>
    /// What saving the user's music display choice did.
    /// </summary>
    public enum MusicDisplayOutcome
    {
        Unknown = 0,
        Saved,
        Unchanged,
        Conflict
    }
}
