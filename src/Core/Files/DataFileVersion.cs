using System.Collections.Generic;
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores;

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

        /// <summary>
        /// The file whose current version this is; null once a newer version took its place.
        /// </summary>
        public string CurrentVersionFileId { get; set; }
        public DataFile CurrentVersionFile { get; set; }

        public List<ScoreVersion> ScoreVersions { get; set; }

        public DataFileVersion() : base() { }
    }
}
