namespace Veldetro.Core.WebPages
{
    /// <summary>Who or what wrote a page revision.</summary>
    public enum WebPageRevisionSource
    {
        Unknown,
        Human,
        Author,
        Teach,
        Import,
        Generator,
        Book,
        TitleExperiment,
    }
}
