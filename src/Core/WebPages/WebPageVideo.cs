using System;
using IZ.Core.Data;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// A video a page section plays: where it is hosted, its poster and its length.
    /// </summary>
    public class WebPageVideo : ModelId
    {
        public string Url { get; set; }
        public string PosterUrl { get; set; }
        public string CaptionsUrl { get; set; }
        public string YouTubeId { get; set; }
        public double DurationSeconds { get; set; }
        public DateTime UploadedAt { get; set; }
        public ushort Width { get; set; }
        public ushort Height { get; set; }
        public string ContentHash { get; set; }
        public string TipsJson { get; set; }
    }
}
