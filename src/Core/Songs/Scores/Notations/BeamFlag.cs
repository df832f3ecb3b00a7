namespace Veldetro.Core.Songs.Scores.Notations
{
    /// <summary>
    /// One decimal digit per beam in a packed beam number.
    /// </summary>
    public enum BeamFlag
    {
        None = 0,
        Begin = 1,
        Continue = 2,
        End = 3,
        ForwardHook = 4,
        BackwardHook = 5
    }
}
