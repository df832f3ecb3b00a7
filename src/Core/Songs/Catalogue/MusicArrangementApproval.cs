namespace Veldetro.Core.Songs.Catalogue
{
    /// <summary>
    /// The digests of one arrangement's released files, as approved with the parser revision named.
    /// </summary>
    public class MusicArrangementApproval
    {
        public string ScoreId { get; set; } = "";
        public string ParserVersion { get; set; } = "";
        public string XmlSha256 { get; set; } = "";
        public string OptionsSha256 { get; set; } = "";
        public string PdfSha256 { get; set; } = "";
        public string MidiSha256 { get; set; } = "";
    }
}
