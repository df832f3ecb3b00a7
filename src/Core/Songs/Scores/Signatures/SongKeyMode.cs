namespace Veldetro.Core.Songs.Scores.Signatures
{
    public enum SongKeyMode
    {
        Major = 0,
        Minor,
        Ionian,
        Dorian,
        Phrygian,
        Lydian,
        Mixolydian,
        Aeolian,
        Locrian
    }
}
