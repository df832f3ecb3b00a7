namespace IZ.Core.Navigation
{
    /// <summary>
    /// SiteImage implements it; AsDto copies all five values into a new SiteImage.
    /// </summary>
    public interface ISitemapImage
    {
        string Url { get; }
        string Title { get; }
        string Caption { get; }
        int Width { get; }
        int Height { get; }
    }
}
