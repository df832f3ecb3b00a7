using System;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages.Videos;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// The metadata a hosted video block's archive may carry. The section id
    /// doubles as the video id.
    /// </summary>
    public class WebPageDocumentVideo : TransientObject
    {
        public string VideoId { get; set; }
        public string Url { get; set; }
        public string PosterUrl { get; set; }
        public string CaptionsUrl { get; set; }
        public double DurationSeconds { get; set; }
        public ushort Width { get; set; }
        public ushort Height { get; set; }
        public DateTime? UploadedAt { get; set; }
        public string ContentHash { get; set; }
        public string YouTubeId { get; set; }
        public string TipsJson { get; set; }

        /// <summary>
        /// A video counts as hosted once it has a url and an upload time.
        /// </summary>
        public bool IsHosted => !string.IsNullOrWhiteSpace(Url) && UploadedAt != null;

        /// <summary>
        /// The recording metadata a video block carries today, identity
        /// spelled with the section id the web bundle stores it under.
        /// </summary>
        public static WebPageDocumentVideo FromMeta(WebPageVideoMeta meta, string sectionId)
        {
            // Unhosted or missing meta yields null, so callers must treat a video block without a
            // hosted recording as absent.
            if (meta == null || !meta.IsHosted) return null;
            return new WebPageDocumentVideo
            {
                VideoId = sectionId,
                Url = meta.Url,
                PosterUrl = meta.PosterUrl ?? meta.Url,
                CaptionsUrl = meta.CaptionsUrl,
                DurationSeconds = meta.DurationSeconds,
                Width = meta.Width,
                Height = meta.Height,
                UploadedAt = meta.UploadedAt,
                ContentHash = meta.ContentHash,
                YouTubeId = meta.YouTubeId,
            };
        }
    }
}
