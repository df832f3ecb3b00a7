namespace Veldetro.Core.Sounds.Notes
{
    /// <summary>
    /// A spelled note: each letter's five spellings run in order from double flat to double sharp, so adding one raises the spelling by one accidental.
    /// </summary>
    public enum NoteProperName
    {
        CDoubleFlat = 0,
        CFlat = 1,
        C = 2,
        CSharp = 3,
        CDoubleSharp = 4,
        DDoubleFlat = 5,
        DFlat = 6,
        D = 7,
        DSharp = 8,
        DDoubleSharp = 9,
        EDoubleFlat = 10,
        EFlat = 11,
        E = 12,
        ESharp = 13,
        EDoubleSharp = 14,
        FDoubleFlat = 15,
        FFlat = 16,
        F = 17,
        FSharp = 18,
        FDoubleSharp = 19,
        GDoubleFlat = 20,
        GFlat = 21,
        G = 22,
        GSharp = 23,
        GDoubleSharp = 24,
        ADoubleFlat = 25,
        AFlat = 26,
        A = 27,
        ASharp = 28,
        ADoubleSharp = 29,
        BDoubleFlat = 30,
        BFlat = 31,
        B = 32,
        BSharp = 33,
        BDoubleSharp = 34
    }
}
