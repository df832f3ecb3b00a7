using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Json;

namespace Veldetro.Core.WebPages
{
    [Table("WebPageActions")]
    public class WebPageAction : ModelId
    {
        [MaxLength(255)]
        [Key]
        public override string Id { get; set; }
        [MaxLength(64)]
        public string Title { get; set; }
        [MaxLength(255)]
        public string Url { get; set; }
        public int Order { get; set; }
        public WebPageActionType ActionType { get; set; }

        /// <summary>
        /// Optional hover note: what the file or song is, how big it is ("Lead sheet PDF · 412 KB").
        /// Empty means the button shows no tooltip.
        /// </summary>
        [MaxLength(160)]
        public string Preview { get; set; }

        /// <summary>
        /// The file's exact size in bytes when it has been measured. Null when the action has no byte
        /// size or none was written.
        /// </summary>
        public long? FileSizeBytes { get; set; }

        /// <summary>
        /// The action's hover/hint line: the preview note when one exists, plus the file name and exact
        /// byte size for any file the button downloads. Empty when there is nothing to show.
        /// </summary>
        public string GetTooltipText()
        {
            var url = Url ?? "";
            // Query and fragment are cut off so the file name comes from the path alone;
            // "a/b%20c.pdf?x=1" gives "b c.pdf".
            var q = url.IndexOfAny(new[] { '?', '#' });
            if (q >= 0)
                url = url.Substring(0, q);
            var name = Uri.UnescapeDataString(url.Substring(url.LastIndexOf('/') + 1));

            var kind = ActionType == WebPageActionType.DownloadMidi ? "MIDI"
                     : (ActionType == WebPageActionType.DownloadSheetMusicPdf || ActionType == WebPageActionType.DownloadReferencePdf) ? "PDF"
                     : "";
            if (name.Length > 0)
                kind = kind + (kind.Length > 0 ? " · " : "") + name;
            // A negative size is treated as unknown and not shown.
            if (FileSizeBytes is long bytes && bytes >= 0)
                kind = kind + (kind.Length > 0 ? " · " : "") + FormatFileSize(bytes);

            // The preview note goes first, with file kind, name and size on a second line.
            if (!string.IsNullOrWhiteSpace(Preview))
                return kind.Length == 0 ? Preview : Preview + "\n" + kind;
            return kind;
        }

        /// <summary>Human-readable byte count for a download's hover note.</summary>
        private static string FormatFileSize(long bytes)
        {
            // Units step by 1024 with one optional decimal: 1536 gives "1.5 KB", 2048 gives "2
            // KB".
            if (bytes < 1024)
                return bytes.ToString(CultureInfo.InvariantCulture) + " B";
            if (bytes < 1024 * 1024)
                return (bytes / 1024.0).ToString("0.#", CultureInfo.InvariantCulture) + " KB";
            // Sizes are never shown above MB; a gigabyte prints as "1024 MB".
            return (bytes / (1024.0 * 1024.0)).ToString("0.#", CultureInfo.InvariantCulture) + " MB";
        }

        [OutputIgnore]
        public WebPageActionFlags Flags { get; set; }
        /// <summary>
        /// Exposes the flags as a raw number; writing it replaces all flags at once.
        /// </summary>
        [NotMapped]
        public uint FlagVal { get { return (uint)Flags; } set { Flags = (WebPageActionFlags)value; } }
        public ushort CoinCost { get; set; }
        [NotMapped]
        public string FileId { get; set; }
        [NotMapped]
        public string FileVersionId { get; set; }
        [NotMapped]
        public string DesignId { get; set; }
        /// <summary>For PDF actions, how many pages the document has. Null for non-PDF actions.</summary>
        [NotMapped]
        public int? PageCount { get; set; }
        public WebPageSection Section { get; set; }
        [MaxLength(255)]
        public string SectionId { get; set; }

        /// <summary>
        /// Passes null to both base arguments.
        /// </summary>
        public WebPageAction() : base(null, null)
        {
        }
    }
}
