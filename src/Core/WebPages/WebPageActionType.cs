namespace Veldetro.Core.WebPages
{
    /// <summary>What a page action hands the reader.</summary>
    public enum WebPageActionType
    {
        Unknown,
        DownloadSheetMusicPdf,
        DownloadReferencePdf,
        DownloadMidi,
    }
}
