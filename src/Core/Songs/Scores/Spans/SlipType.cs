/*
 * Kinds of line joining notes; Unknown, zero, is unset.
 */
namespace Veldetro.Core.Songs.Scores.Spans
{
    public enum SlipType
    {
        Unknown = 0,
        Tie,
        Slur,
        Slide,
        Glissando
    }
}
