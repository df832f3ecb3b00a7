namespace Veldetro.Core.Sounds.Notes
{
    /// <summary>
    /// A pitch class, 0 to 11 semitones above C.
    /// </summary>
    public enum NoteName
    {
        C = 0,
        CSharpDFlat = 1,
        D = 2,
        DSharpEFlat = 3,
        E = 4,
        F = 5,
        FSharpGFlat = 6,
        G = 7,
        GSharpAFlat = 8,
        A = 9,
        ASharpBFlat = 10,
        B = 11
    }
}
