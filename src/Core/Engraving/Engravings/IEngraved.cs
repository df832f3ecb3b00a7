namespace Veldetro.Core.Engraving.Engravings
{
    /// <summary>
    /// Whatever an <see cref="IEngraver" /> returns for one engraving; the engraver's own drawn object.
    /// </summary>
    public interface IEngraved
    {
    }
}
