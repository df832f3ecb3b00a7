namespace Veldetro.Core.Songs.Scores.Signatures
{
    /// <summary>
    /// How a time signature is written, as MusicXML names it; kept in the last digit of
    /// TimeSignature.Numeric.
    /// </summary>
    public enum SongTimeSymbol : short
    {
        Normal = 0,
        Common,
        Cut,
        SingleNumber,
        Note,
        DottedNote
    }
}
