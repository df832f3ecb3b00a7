namespace Veldetro.Core.Synths
{
    /// <summary>
    /// Who may load a synthesizer: only its owner, anyone with its share link, anyone with its
    /// share key while it stays out of listings, or everyone.
    /// </summary>
    public enum SynthVisibility
    {
        Private,
        Link,
        Unlisted,
        Public,
    }
}
