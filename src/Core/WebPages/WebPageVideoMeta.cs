using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// The recording metadata stored beside a page section's video: where it is hosted, once uploaded.
    /// </summary>
    public class WebPageVideoMeta
    {
        public string Url { get; set; }
        public string PosterUrl { get; set; }
        public string CaptionsUrl { get; set; }
        public double DurationSeconds { get; set; }
        public ushort Width { get; set; }
        public ushort Height { get; set; }
        public DateTime? UploadedAt { get; set; }
        public string ContentHash { get; set; }
        public string YouTubeId { get; set; }
        public List<JsonElement> Captions { get; set; } = new List<JsonElement>();

        public bool IsHosted => !string.IsNullOrWhiteSpace(Url) && UploadedAt != null;
    }
}
