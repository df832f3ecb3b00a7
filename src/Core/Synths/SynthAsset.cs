/*
 * Records one stored synth file as a row of SynthAssets: its kind, content hash, size, format,
 * storage keys and conversion results. The storage keys, the Sha256 and NormalizedSha256 hashes
 * and the report text are marked OutputIgnore.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Synths
{
  /// <summary>
  /// The unique index on Kind plus Sha256 allows one row per kind for any given content hash.
  /// </summary>
  [Table("SynthAssets")]
  [ApiIndex(nameof(Kind), nameof(Sha256), IsUnique = true)]
  public class SynthAsset : ModelId
  {
    /// <summary>
    /// Caps ConversionReport through MaxLength, although its column type is unbounded text.
    /// </summary>
    public const int MaxConversionReportLength = 16384;

    [Column(TypeName = "varchar(16)")]
    public SynthAssetKind Kind { get; set; }
    [MaxLength(64), OutputIgnore] public string Sha256 { get; set; }
    public long ByteLength { get; set; }
    [MaxLength(16)] public string Format { get; set; }
    [MaxLength(16)] public string FormatVersion { get; set; }
    public int ParserVersion { get; set; }

    /// <summary>Opaque provider coordinates under Synths/… — never exposed to clients.</summary>
    [MaxLength(512), OutputIgnore] public string StorageKey { get; set; }
    [MaxLength(512), OutputIgnore] public string SourceStorageKey { get; set; }
    [MaxLength(64), OutputIgnore] public string NormalizedSha256 { get; set; }
    [MaxLength(MaxConversionReportLength), OutputIgnore][Column(TypeName = "text")] public string ConversionReport { get; set; }

    [MaxLength(64)] public string ConversionReportSha256 { get; set; }
    public int ConversionLosses { get; set; }

    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
  }
}
