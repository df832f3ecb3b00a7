/*
 * Clef signs a mark can set; zero means Treble.
 */
namespace Veldetro.Core.Songs.Scores.Signatures
{
    public enum ClefSign
    {
        Treble = 0,
        Bass,
        Alto,
        Tenor,
        FBass,
        Tab,
        Percussion,
        Jianpu
    }
}
