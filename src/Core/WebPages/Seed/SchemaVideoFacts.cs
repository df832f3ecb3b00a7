/*
 * Section video facts; Derive reads Url, PosterUrl and DurationSeconds, dropping a duration that
 * is not positive.
 */
using System;

namespace Veldetro.Core.WebPages.Seed
{
    public class SchemaVideoFacts
    {
        public string Url { get; set; }
        public string PosterUrl { get; set; }
        public double DurationSeconds { get; set; }
        public DateTime UploadedAt { get; set; }
        public string YouTubeId { get; set; }
    }
}
