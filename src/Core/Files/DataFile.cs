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

        public string CurrentVersionId { get; set; }
        public DataFileVersion CurrentVersion { get; set; }

        /// <summary>
        /// The path anyone may load the file from; null unless the file is publicly readable.
        /// </summary>
        public string PublicPath => Access >= DataFileAccess.PublicRead ? HostedPath : null;

        public const int MaxCaptionLength = 160;

        /// <summary>
        /// Trims a caption and cuts one too long for the column, ending it with an ellipsis.
        /// </summary>
        public static string FitCaption(string caption)
        {
            caption = caption?.Trim();
            if (string.IsNullOrEmpty(caption)) return null;
            return caption.Length > MaxCaptionLength ? caption.Substring(0, MaxCaptionLength - 1).TrimEnd() + "…" : caption;
        }

        public DataFile() : base() { }
    }
}
