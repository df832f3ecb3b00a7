namespace Veldetro.Core.Engraving.Engravings
{
    /// <summary>
    /// A text an <see cref="IEngraver" /> drew.
    /// </summary>
    public interface IEngravedText : IEngraved
    {
    }
}
