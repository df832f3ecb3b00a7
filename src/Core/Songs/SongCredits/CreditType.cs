namespace Veldetro.Core.Songs.SongCredits
{
    /// <summary>
    /// The kind of a credit line; Any matches every kind when credits are looked up.
    /// </summary>
    public enum CreditType
    {
        Unknown = 0,
        Composer,
        Lyricist,
        Arranger,
        Year,
        Any = 99
    }
}
