namespace Veldetro.Core.Engraving.Engravings
{
    /// <summary>
    /// A path an <see cref="IEngraver" /> drew.
    /// </summary>
    public interface IEngravedPath : IEngraved
    {
    }
}
