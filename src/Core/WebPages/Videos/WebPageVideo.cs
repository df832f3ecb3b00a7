using System;
using System.Xml;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.WebPages.Videos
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

        /// <summary>
        /// The length as an ISO 8601 duration, as schema.org's VideoObject wants it.
        /// </summary>
        [InputIgnore, OutputIgnore]
        public string IsoDuration => XmlConvert.ToString(TimeSpan.FromSeconds(Math.Round(DurationSeconds)));

        /// <summary>
        /// The length as a clock reads it, rounded to the second: "0:45", "3:07", "1:02:05".
        /// </summary>
        public string DurationText()
        {
            var length = TimeSpan.FromSeconds(Math.Max(0, Math.Round(DurationSeconds)));
            return length.TotalHours >= 1
                ? $"{(int)length.TotalHours}:{length.Minutes:00}:{length.Seconds:00}"
                : $"{length.Minutes}:{length.Seconds:00}";
        }
    }
}
