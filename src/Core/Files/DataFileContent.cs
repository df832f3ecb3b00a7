using System;
using System.IO;
using System.Security.Cryptography;
using IZ.Core.Contexts;

namespace Veldetro.Core.Files
{
    /// <summary>
    /// The bytes of a file to store, with the id the stored <see cref="DataFile"/> takes.
    /// </summary>
    public class DataFileContent
    {
        public const string MarkdownDir = "web_pages";

        public IZContext Context { get; set; }
        public string FileId { get; set; }
        public string FilePath { get; set; }
        public string MimeType { get; set; }
        public string Title { get; set; }
        public string Caption { get; set; }
        public byte[] Contents { get; set; }

        public string Checksum => Contents == null ? null : Convert.ToHexStringLower(SHA256.HashData(Contents));

        /// <summary>
        /// A file under the asset directory; its id is its path from there, with '/' separators.
        /// </summary>
        public static DataFileContent CreateFile(IZContext context, string filePath, byte[] contents)
        {
            var title = Path.GetFileNameWithoutExtension(filePath);
            return new DataFileContent
            {
                Context = context,
                FilePath = filePath,
                FileId = Path.GetRelativePath(context.App.Storage.Assets.AssetDirectory, filePath).Replace('\\', '/'),
                MimeType = MimeTypeOf(filePath),
                Title = title.Length > DataFileBase.MaxTitleLength ? title.Substring(0, DataFileBase.MaxTitleLength) : title,
                Contents = contents
            };
        }

        /// <summary>
        /// The file <paramref name="fileName"/> in a page's directory of the web pages' markdown, or null when there is none.
        /// </summary>
        public static DataFileContent ReadFromMarkdownDir(IZContext context, string dir, string fileName)
        {
            var path = Path.Combine(context.App.Storage.Assets.AssetDirectory, MarkdownDir, dir, fileName);
            return File.Exists(path) ? CreateFile(context, path, File.ReadAllBytes(path)) : null;
        }

        public void WriteToMarkdownDir(string rootDir, string fileName)
        {
            Directory.CreateDirectory(rootDir);
            File.WriteAllBytes(Path.Combine(rootDir, fileName), Contents ?? Array.Empty<byte>());
        }

        private static string MimeTypeOf(string filePath)
        {
            return Path.GetExtension(filePath).ToLowerInvariant() switch
            {
                ".png" => "image/png",
                ".jpg" or ".jpeg" => "image/jpeg",
                ".webp" => "image/webp",
                ".svg" => "image/svg+xml",
                ".pdf" => "application/pdf",
                ".mid" or ".midi" => "audio/midi",
                ".mp3" => "audio/mpeg",
                ".vtt" => "text/vtt",
                ".json" => "application/json",
                ".md" or ".txt" => "text/plain",
                _ => "application/octet-stream"
            };
        }
    }
}
