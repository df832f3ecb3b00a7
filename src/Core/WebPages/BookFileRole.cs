namespace Veldetro.Core.WebPages
{
    /// <summary>Which file of an edition this is: the printed cover, the printed pages, or the e-book.</summary>
    public enum BookFileRole
    {
        Unknown,
        None,
        Cover,
        Interior,
        Epub,
    }
}
