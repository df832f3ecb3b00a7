namespace Veldetro.Core.Engraving.Engravings
{
    /// <summary>
    /// A glyph an <see cref="IEngraver" /> drew.
    /// </summary>
    public interface IEngravedGlyph : IEngraved
    {
    }
}
