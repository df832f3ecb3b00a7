namespace Veldetro.Core.Synths
{
    /// <summary>How a web rendering compared with the native one.</summary>
    public enum SynthParityVerdict
    {
        Fail,
        Pass,
        Unpitched,
    }
}
