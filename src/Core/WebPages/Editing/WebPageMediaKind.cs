namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>What an uploaded page asset is, from its content type. Unknown is refused.</summary>
    public enum WebPageMediaKind
    {
        Unknown,
        Image,
        Caption,
        Video,
        ScoreSource,
        Pdf,
        Sample,
        SoundFont,
        Dx7,
        BookPdf,
        Epub,
    }
}
