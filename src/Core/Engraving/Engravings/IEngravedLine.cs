namespace Veldetro.Core.Engraving.Engravings
{
    /// <summary>
    /// A line an <see cref="IEngraver" /> drew.
    /// </summary>
    public interface IEngravedLine : IEngraved
    {
    }
}
