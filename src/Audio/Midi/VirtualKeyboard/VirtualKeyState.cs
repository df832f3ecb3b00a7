using System;

namespace Audio.Midi.VirtualKeyboard
{
    /// <summary>What a key of the on-screen keyboard is showing; a key can show several at once.</summary>
    [Flags]
    public enum VirtualKeyState
    {
        None = 0,
        Clickable = 1,
        Pressed = 2,
        Hint = 4,
        HintNext = 8
    }
}
