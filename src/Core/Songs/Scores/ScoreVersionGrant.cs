using System;
using IZ.Core.Data;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// A short-lived grant to send one exact file: the bytes go to Url with UploadMethod, and
    /// UploadId then completes the upload.
    /// </summary>
    public class ScoreVersionGrant : TransientObject
    {
        public string UploadId { get; set; }

        public string Url { get; set; }

        public string UploadMethod { get; set; } = "PUT";

        public string UploadContentType { get; set; }

        public long UploadContentLength { get; set; }

        public DateTime ExpiresAt { get; set; }
    }
}
