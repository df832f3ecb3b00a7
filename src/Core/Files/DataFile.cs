using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Coins;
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

        public uint CurrentVersionNum { get; set; }

        public DateTime ModifiedAt { get; set; }

        public List<DataFileVersion> Versions { get; set; }

        public string ProductId { get; set; }

        [ApiFormat(null, "Lite", "Me")]
        public CoinProduct Product { get; set; }

        /// <summary>
        /// The current version's bytes, when that version is loaded.
        /// </summary>
        [InputIgnore, OutputIgnore]
        public byte[] Contents => CurrentVersion?.Data;

        [InputIgnore, OutputIgnore]
        public string ContentStr => Contents == null ? null : Encoding.UTF8.GetString(Contents);

        /// <summary>
        /// The path anyone may load the file from; null unless the file is publicly readable.
        /// </summary>
        public string PublicPath => Access >= DataFileAccess.PublicRead ? HostedPath : null;

        /// <summary>
        /// Where one version of a file is served: the file's own path, the version asked for.
        /// </summary>
        public static string HostedPathFor(string fileId, uint version) => fileId + "?v=" + version;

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

        /// <summary>
        /// Makes the given contents (read from <paramref name="filePath"/> when none are given) the
        /// current version, numbered after every version known so far. Returns null, changing
        /// nothing, when the contents match the latest version or the file belongs to a score released
        /// elsewhere that already has a version.
        /// </summary>
        public DataFileVersion TryCreateVersion(string filePath, string title, string caption, byte[] contents,
            IReadOnlyCollection<FileVersionChecksum> earlier, bool releasedElsewhere)
        {
            if (releasedElsewhere && (CurrentVersion != null || CurrentVersionId != null)) return null;
            if ((contents == null || contents.Length == 0) && filePath != null && System.IO.File.Exists(filePath))
                contents = System.IO.File.ReadAllBytes(filePath);
            if (contents == null || contents.Length == 0) return null;

            var checksum = Convert.ToHexStringLower(SHA256.HashData(contents));
            var latest = earlier?.OrderByDescending(v => v.Version).FirstOrDefault();
            if (CurrentVersion != null ? CurrentVersion.Checksum == checksum : latest?.Checksum == checksum) return null;

            var number = Math.Max(latest?.Version ?? 0, CurrentVersion?.Version ?? 0) + 1;
            var version = new DataFileVersion
            {
                Context = Context,
                Id = $"{Id}#{number}",
                FileId = Id,
                File = this,
                Version = number,
                Data = contents,
                CreatedAt = DateTime.UtcNow,
                MimeType = MimeType,
                Size = contents.Length,
                Checksum = checksum,
                Title = title ?? Title,
                Caption = FitCaption(caption),
            };
            if (CurrentVersion != null) CurrentVersion.CurrentVersionFileId = null;
            version.CurrentVersionFileId = Id;
            CurrentVersionId = version.Id;
            CurrentVersion = version;
            CurrentVersionNum = number;
            ModifiedAt = version.CreatedAt;
            Versions?.Add(version);
            CopyFrom(version);
            return version;
        }

        /// <summary>
        /// Creates or updates the row of <paramref name="content"/>'s file id, with a new version when
        /// its contents changed, and saves it.
        /// </summary>
        public static Task<DataFile> UpsertContents(DataFileContent content, IReadOnlyCollection<FileVersionChecksum> earlier) =>
            ZContexts.QueryFor<DataFile>(content.Context).Filter(f => f.Id == content.FileId).Upsert(file =>
            {
                file.Id = content.FileId;
                if (file.CreatedAt == default) file.CreatedAt = DateTime.UtcNow;
                if (content.MimeType != null) file.MimeType = content.MimeType;
                file.TryCreateVersion(content.FilePath, content.Title, content.Caption, content.Contents, earlier, false);
            });

        public Task<DataFileVersion> GetCurrentVersion() => ResolveLocalId<DataFileVersion>(nameof(CurrentVersion)).Optional();

        [ApiFormat(null, "Lite", "Me")]
        public Task<CoinProduct> GetProduct() => ResolveLocalId<CoinProduct>(nameof(Product)).Optional();

        public DataFile() : base() { }
    }
}
