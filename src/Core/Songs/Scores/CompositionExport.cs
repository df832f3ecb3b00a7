using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// A composition file to download: its name, the HTTP headers it goes out with and the body
    /// in base64.
    /// </summary>
    public class CompositionExport : TransientObject
    {
        public string FileName { get; set; }
        public string ContentType { get; set; }
        public string Disposition { get; set; }
        public string CacheControl { get; set; }
        public string BodyBase64 { get; set; }
    }
}
