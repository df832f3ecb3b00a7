namespace Veldetro.Core.Synths
{
    /// <summary>What the player may do with a synthesizer on show: look, change it, or make their own copy.</summary>
    public enum SynthEditMode
    {
        ReadOnly,
        Edit,
        Customize,
    }
}
