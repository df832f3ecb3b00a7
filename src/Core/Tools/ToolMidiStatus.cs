namespace Veldetro.Core.Tools
{
    /// <summary>
    /// Whether MIDI output can be used: ready, refused by the user or browser, or not offered at
    /// all.
    /// </summary>
    public enum ToolMidiStatus
    {
        Ready = 0,
        Denied,
        Unsupported
    }
}
