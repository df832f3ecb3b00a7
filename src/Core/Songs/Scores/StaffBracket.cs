namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// The symbol joining a staff to the staves below it, as MusicXML group-symbol names them.
    /// </summary>
    public enum StaffBracket : byte
    {
        None = 0,
        Brace,
        Line,
        Bracket,
        Square
    }
}
