namespace Veldetro.Core.Sounds.Notes
{
    /// <summary>
    /// A written note that sounds a pitch (null for a rest).
    /// </summary>
    public interface INote : IPitchNote
    {
    }
}
