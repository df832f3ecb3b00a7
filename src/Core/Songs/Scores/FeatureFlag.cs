namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// Whether an import adds something: never, always, or only where the file has none.
    /// </summary>
    public enum FeatureFlag
    {
        Never = 0,
        Always,
        IfNotPresent
    }
}
