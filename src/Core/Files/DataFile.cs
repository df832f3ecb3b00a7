using IZ.Core.Data;
using Veldetro.Core.Users;

namespace Veldetro.Core.Files
{
    /// <summary>
    /// A stored file: its metadata, who may read it and the user who owns it.
    /// </summary>
    public class DataFile : DataFileBase
    {
        public DataFileAccess Access { get; set; } = DataFileAccess.PublicRead;

        public string UserId { get; set; }
        public TuneUser User { get; set; }

        /// <summary>
        /// The path anyone may load the file from; null unless the file is publicly readable.
        /// </summary>
        public string PublicPath => Access >= DataFileAccess.PublicRead ? HostedPath : null;

        public DataFile() : base() { }
    }
}
