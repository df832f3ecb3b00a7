namespace Veldetro.Core.Synths
{
    /// <summary>A sample's channel, by its SoundFont sample type.</summary>
    public enum SoundFontChannel
    {
        Mono = 1,
        Right = 2,
        Left = 4,
    }
}
