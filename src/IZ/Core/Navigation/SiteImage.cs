namespace IZ.Core.Navigation
{
    /// <summary>
    /// Settable form of ISitemapImage, used for SiteContent.Image and by AsDto.
    /// </summary>
    public class SiteImage : ISitemapImage
    {
        public string Url { get; set; }
        public string Title { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
