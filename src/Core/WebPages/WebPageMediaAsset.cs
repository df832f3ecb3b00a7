/*
 * Describes one uploaded media file for a web page as a stored row. It keeps length limits on its
 * text columns and a timestamp for each stage: upload grant, validation, attachment and promotion.
 * Its indexes serve lookup by owner and operation, by state and expiry, by checksum, and by sample
 * id. The owner and operation pair is indexed as unique, so one operation id yields at most one
 * asset per owner.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// A media file uploaded for a web page, tracked from its upload grant
    /// through validation to attachment.
    /// </summary>
    [Table("WebPageMediaAssets")]
    [ApiIndex(new[] { nameof(OwnerId), nameof(OperationId) }, IsUnique = true)]
    [ApiIndex(nameof(State), nameof(ExpiresAt), nameof(Id))]
    [ApiIndex(nameof(OwnerId), nameof(State))]
    [ApiIndex(nameof(Checksum))]
    [ApiIndex(nameof(SoundFontSampleId))]
    public class WebPageMediaAsset : ModelId, ICreatedAt, IUpdatedAt
    {
        // Public constants, so callers can check or trim values against the same lengths that the
        // MaxLength attributes below enforce.
        public const int MaxContentTypeLength = 64;
        public const int MaxChecksumLength = 64;
        public const int MaxStorageKeyLength = 512;
        public const int MaxErrorLength = 240;

        [MaxLength(128)]
        public string OwnerId { get; set; }
        [MaxLength(200)]
        public string PageId { get; set; }
        [MaxLength(128)]
        public string ScoreId { get; set; }
        [MaxLength(128)]
        public string SoundFontSampleId { get; set; }
        [MaxLength(128)]
        public string SynthAssetId { get; set; }
        // Together with OwnerId this forms the unique index, so a repeated operation from the same
        // owner cannot create a second row.
        [MaxLength(128)]
        public string OperationId { get; set; }
        [Column(TypeName = "varchar(32)")]
        public WebPageMediaKind Kind { get; set; }
        [Column(TypeName = "varchar(32)")]
        public WebPageMediaState State { get; set; }
        [MaxLength(MaxContentTypeLength)]
        public string ContentType { get; set; }
        [MaxLength(MaxChecksumLength)]
        public string Checksum { get; set; }
        public long Size { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public double DurationSeconds { get; set; }
        [MaxLength(235)]
        public string FileId { get; set; }
        [MaxLength(255)]
        public string FileVersionId { get; set; }
        [MaxLength(64)]
        public string StorageBucket { get; set; }
        [MaxLength(MaxStorageKeyLength)]
        public string StorageKey { get; set; }
        [MaxLength(512)]
        public string PublicKey { get; set; }
        [MaxLength(MaxErrorLength)]
        public string Error { get; set; }
        public DateTime GrantExpiresAt { get; set; }
        // Indexed together with State and Id, so rows in a given state can be scanned in expiry
        // order.
        public DateTime? ExpiresAt { get; set; }
        public DateTime? ValidatedAt { get; set; }
        public DateTime? AttachedAt { get; set; }
        public DateTime? PromotedAt { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }

        /// <summary>
        /// True while the asset is not yet attached and has not failed.
        /// </summary>
        public bool CountsAsPending =>
            AttachedAt == null &&
            (State == WebPageMediaState.Pending ||
             State == WebPageMediaState.Validating ||
             State == WebPageMediaState.Ready ||
             State == WebPageMediaState.Unknown);

        // Renders the id, kind, state and checksum inside an angle-bracket tag, and a null
        // checksum prints as nothing.
        public override string ToString()
        {
            return $"<{Id} {Kind} {State} {Checksum} />";
        }
    }
}
