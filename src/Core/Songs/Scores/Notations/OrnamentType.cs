/*
 * Lists ornament kinds as one-byte values counted up from TrillMark at zero, so inserting a member
 * shifts the numbers of those after it.
 */
namespace Veldetro.Core.Songs.Scores.Notations
{
    public enum OrnamentType : byte
    {
        TrillMark = 0,
        Turn,
        DelayedTurn,
        InvertedTurn,
        DelayedInvertedTurn,
        VerticalTurn,
        InvertedVerticalTurn,
        Shake,
        WavyLine,
        Mordent,
        InvertedMordent,
        Schleifer,
        Tremolo,
        Haydn
    }
}
