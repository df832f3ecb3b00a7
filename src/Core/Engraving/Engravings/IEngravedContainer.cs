namespace Veldetro.Core.Engraving.Engravings
{
    /// <summary>
    /// A container an <see cref="IEngraver" /> opened for the engravings below it.
    /// </summary>
    public interface IEngravedContainer : IEngraved
    {
    }
}
