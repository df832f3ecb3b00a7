/*
 * Abstract base for stored file records, holding checksum, size, creation time, title, caption,
 * pixel size and MIME type. Url joins the app URL and HostedPath with one slash, and HostedPath
 * defaults to the bare Id unless a subclass overrides it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Navigation;


namespace Veldetro.Core.Files {
    public abstract class DataFileBase
        : ModelId,
          ICreatedAt,
          ISitemapImage {

        public const int MaxTitleLength = 64;

        /// <summary>
        /// Computed from other state, so JsonIgnore keeps it out of serialized output.
        /// </summary>
        [JsonIgnore]
        public virtual string Url => Context.App.Url + '/' + HostedPath;

        /// Location relative to the media root; files host at their bare ID
        /// unless a subclass overrides this.
        [JsonIgnore]
        public virtual string HostedPath => Id;

        [MaxLength(DataFileBase.MaxTitleLength)]
        public string Checksum { get; set; }
        public long Size { get; set; }

        public DateTime CreatedAt { get; set; }

        [MaxLength(DataFileBase.MaxTitleLength)]
        public string Title { get; set; }
        [MaxLength(160)]
        public string Caption { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>
        /// Copies only content metadata; Id and CreatedAt are left alone, so the receiving record
        /// keeps its own identity and timestamp.
        /// </summary>
        protected void CopyFrom(DataFileBase version) {
            MimeType = version.MimeType;
            Size = version.Size;
            Checksum = version.Checksum;
            Title = version.Title;
            Caption = version.Caption;
            Width = version.Width;
            Height = version.Height;
        }

        [MaxLength(63)]
        public string MimeType { get; set; } = "text/plain";

        protected DataFileBase() : base() { }
    }
}
