namespace Veldetro.Core.WebPages.Authoring
{
    /// <summary>The language a page's prose is judged in.</summary>
    public enum ProseLocale
    {
        English,
        Spanish,
    }
}
