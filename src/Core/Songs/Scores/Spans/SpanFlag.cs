/*
 * A 64-bit set of flags shared by every span kind, which ScorePartSpan stores as one number
 * through FlagVal. The aliases near the end reuse bits of earlier flags, so a bit's meaning
 * depends on the span kind, and testing an alias also matches its original. GetShowType and
 * GetShowNumber decode the four tuplet bits into ShowTuplet values.
 */
using System;

namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
///     Combined flags of all span types.
/// </summary>
[Flags]
public enum SpanFlag : ulong
{
    None = 0,

    SlipTie = 1 << 0,

    SlipTrill = 1 << 1,

    SlipMordent = 1 << 2,

    SlipInvertedMordent = 1 << 3,

    SlipReverse = 1 << 4,

    SlurLink = 1 << 5,

    SlipStop = 1 << 6,

    SlurStop = 1 << 7,

    Accent = 1 << 8,
    AnticipatoryPlay = 1 << 9,
    SoftPlay = 1 << 10,
    AboveStaff = 1 << 11,

    AccentCenter = 1 << 12,

    Coda = 1 << 13,

    Segno = 1 << 14,
    GraceSlash = 1 << 15,

    DynamicForte = 1 << 16,

    DynamicMezzoForte = 1 << 17,

    DynamicMezzoPiano = 1 << 18,

    DynamicPiano = 1 << 19,

    Cadenza = 1 << 20,

    IsChord = 1 << 21,

    Mordent = 1 << 22,

    DynamicSubito = 1 << 23,

    DynamicFortePiano = 1 << 24,

    InvertedMordent = 1 << 25,
    Strong = 1 << 26,
    GraceStealPrevious = 1 << 27,

    DynamicCrescendo = 1 << 28,

    DynamicDiminuendo = 1 << 29,

    StartGrand = 1 << 30,

    /// <summary>
    /// From bit 31 up, the shift is done on a 1L long, which keeps each value positive and in the
    /// 64-bit range.
    /// </summary>
    StopGrandMatch = 1L << 31,

    Strict = 1L << 32,
    VoiceSmooth = 1L << 33,
    ArpeggiateUp = 1L << 34,
    ArpeggiateDown = 1L << 35,

    // Part of a tuplet control:
    ShowTypeNormal = 1L << 36,

    // Part of a tuplet control:
    ShowNumNormal = 1L << 37,

    // Part of a tuplet control:
    ShowNumActual = 1L << 38,

    // Part of a tuplet control:
    ShowTypeActual = 1L << 39,

    // Flag for word spans:
    Bold = 1L << 40,

    // Flag for word spans:
    Italic = 1L << 41,

    Underline = 1L << 42,

    Lyrics = 1L << 44,
    
    CustomPedal = 1L << 45,

    Heading = 1L << 46,
    
    UProngUp = 1L << 47,
    
    UProngDown = 1L << 48,

    /// <summary>
    /// Up takes bit 43, the one left between Underline and Lyrics.
    /// </summary>
    Up = 1L << 43,
    Down = 1L << 49,
    Start = 1L << 50,
    Stop = 1L << 51,
    Begin = 1L << 52,
    Middle = 1L << 53,
    End = 1L << 54,
    Hide = 1L << 55,
    Line = 1L << 56,
    Symbol = 1L << 57,
    Change = 1L << 58,
    Discontinue = 1L << 59,
    Bracket = 1L << 60,
    Dashed = 1L << 61,
    Below = 1L << 62,
    /// <summary>
    /// Above is the same bit as AboveStaff.
    /// </summary>
    Above = AboveStaff,

    // Flags only one kind of span carries share bits with flags of other kinds:
    // lyrics
    Humming = ShowTypeNormal,
    Laughing = ShowNumNormal,
    // pedals
    Resume = SlipTrill,
    Sostenuto = SlipMordent,
    // words
    Overline = SlipInvertedMordent,
    LineThrough = SlipReverse,
    // endings and jumps
    AfterJump = ShowNumActual,
    NumberingContinue = ShowTypeActual,
    /// <summary>
    /// Because Double shares its bit with SlurLink, HasFlag(Double) is also true on any span
    /// flagged SlurLink.
    /// </summary>
    Double = SlurLink,
    Abbreviated = Cadenza,
    // tuplet brackets
    Curved = Lyrics
}

public static class SpanFlagExtensions
{
    /// <summary>
    /// When both bits are set the result combines them, when one is set it is that one alone, and
    /// when neither is set it is None.
    /// </summary>
    public static ShowTuplet GetShowType(this SpanFlag spanFlag)
    {
        var show1 = spanFlag.HasFlag(SpanFlag.ShowTypeActual);
        var show2 = spanFlag.HasFlag(SpanFlag.ShowTypeNormal);
        if (show1 && show2)
            return ShowTuplet.Actual | ShowTuplet.Normal;
        if (show2)
            return ShowTuplet.Normal;
        if (show1)
            return ShowTuplet.Actual;
        return ShowTuplet.None;
    }

    /// <summary>
    /// Unlike GetShowType, neither bit set gives Actual, so the actual number is the default;
    /// ShowNumNormal alone gives Normal.
    /// </summary>
    public static ShowTuplet GetShowNumber(this SpanFlag spanFlag)
    {
        var show1 = spanFlag.HasFlag(SpanFlag.ShowNumActual);
        var show2 = spanFlag.HasFlag(SpanFlag.ShowNumNormal);

        if (show1 && show2)
            return ShowTuplet.Actual | ShowTuplet.Normal;
        if (show2)
            return ShowTuplet.Normal;

        return ShowTuplet.Actual;
    }
}
