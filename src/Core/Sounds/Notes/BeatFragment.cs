namespace Veldetro.Core.Sounds.Notes
{
    /// <summary>
    /// The power of two of a note's length in quarter notes: an eighth is -1, a whole 2.
    /// </summary>
    public enum BeatFragment
    {
        TenTwentyFourth = -8,
        FiveTwelfth = -7,
        TwoFiftySixth = -6,
        OneTwentyEighth = -5,
        Ninety6th = OneTwentyEighth,
        SixtyFourth = -4,
        ThirtySecond = -3,
        Sixteenth = -2,
        Eighth = -1,
        Quarter = 0,
        Half = 1,
        Whole = 2,
        Breve = 3,
        Long = 4,
        Quintuple = 5
    }
}
