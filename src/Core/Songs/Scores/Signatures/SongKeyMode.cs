namespace Veldetro.Core.Songs.Scores.Signatures
{
    /// <summary>
    /// Unknown is the unset value, which key names and skill levels read as Major.
    /// </summary>
    public enum SongKeyMode
    {
        Unknown = 0,
        Major,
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
