namespace Veldetro.Core.Files
{
    /// <summary>
    /// The bytes of a file to store, with the id the stored <see cref="DataFile"/> takes.
    /// </summary>
    public class DataFileContent
    {
        public string FileId { get; set; }
        public string MimeType { get; set; }
        public byte[] Contents { get; set; }
    }
}
