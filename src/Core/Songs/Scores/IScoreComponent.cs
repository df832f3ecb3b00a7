namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// Any piece of a score (part, staff, measure, mark, note) that a grade can point back to.
    /// </summary>
    public interface IScoreComponent
    {
    }
}
