/*
 * Names a score's repeat and navigation marks; None, at zero, means no jump.
 */
namespace Veldetro.Core.Songs.Scores.Segmentation
{
    public enum JumpType
    {
        None = 0,
        Repeat,
        Ending,
        Coda,
        Segno,
        Fine,
        ToCoda,
        DcAlFine,
        DcAlCoda,
        DsAlFine,
        DsAlCoda,
        AlFine
    }
}
