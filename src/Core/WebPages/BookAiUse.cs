namespace Veldetro.Core.WebPages
{
    /// <summary>How much of a book's text, images or translations came from AI, as stores ask it to be disclosed.</summary>
    public enum BookAiUse
    {
        None,
        Assisted,
        Generated,
    }
}
