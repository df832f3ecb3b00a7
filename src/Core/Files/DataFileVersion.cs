using IZ.Core.Data;

namespace Veldetro.Core.Files
{
    /// <summary>
    /// One stored version of a file's contents, numbered from 1 within its file.
    /// </summary>
    public class DataFileVersion : DataFileBase
    {
        public string FileId { get; set; }
        public DataFile File { get; set; }
        public uint Version { get; set; }
        public byte[] Data { get; set; }

        public DataFileVersion() : base() { }
    }
}
