using System;

namespace Audio
{
    /// <summary>The audio switches a player keeps in their preferences.</summary>
    [Flags]
    public enum AudioPrefFlag : ulong
    {
        EnableRecording = 1,
        ForwardInputToMidiOut = 2,
        ForwardMidiInputsToOutputs = ForwardInputToMidiOut,
        ForwardMidiInput = ForwardInputToMidiOut,
        LoopbackMicrophones = 4,
    }
}
