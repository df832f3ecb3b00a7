namespace Veldetro.Core.WebPages
{
    /// <summary>An edition of a book: printed (paperback or hardcover) or electronic.</summary>
    public enum BookFormat
    {
        Unknown,
        None,
        Paperback,
        Hardcover,
        Ebook,
    }
}
