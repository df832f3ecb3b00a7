using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using Veldetro.Core.Songs;
using Veldetro.Core.Users;

namespace Veldetro.Core.Synths;

/// <summary>
/// An audio sample to build sounds from: either extracted from an uploaded SoundFont or
/// uploaded as plain audio.
/// </summary>
[ApiIndex(nameof(UserId), nameof(DeletedAt), nameof(UpdatedAt))]
[ApiIndex(nameof(UserId), nameof(Sha256), IsUnique = true)]
[ApiIndex(nameof(Sha256))]
[Table("SoundFontSamples")]
public class SoundFontSample : ModelId, IAmLicensed, IMightBeOwned, IOwned, IHaveContext, IHaveLogger,
    IGetLogged, ISoftDelete, ITimeStampData, ICreatedAt, IUpdatedAt
{
    /// <summary>
    /// A null UserId marks a shared sample, usable by anyone. The unique (UserId, Sha256) index
    /// lets a user hold only one sample per audio digest.
    /// </summary>
    [MaxLength(255)]
    [ForeignKey(nameof(User))]
    public string? UserId { get; set; }

    public TuneUser User { get; set; } = null!;

    [MaxLength(128)]
    public string Name { get; set; } = null!;

    public License License { get; set; }

    [MaxLength(1024)]
    public string? AttributionLine { get; set; }

    /// <summary>Lower-case hex SHA-256 of the audio.</summary>
    [MaxLength(64)]
    public string Sha256 { get; set; } = null!;

    public uint SampleRate { get; set; }

    /// <summary>
    /// Frames of 16-bit audio; the decoded-size limit counts two bytes per frame.
    /// </summary>
    public uint FrameCount { get; set; }

    public byte OriginalPitch { get; set; }

    [OutputIgnore]
    public sbyte PitchCorrection { get; set; }

    public uint? LoopStart { get; set; }

    public uint? LoopEnd { get; set; }

    /// <summary>
    /// Together with a null UserId, a set SourceFileId and a set SourceSampleIndex, a null AssetId
    /// marks a catalogue sample.
    /// </summary>
    [MaxLength(128)]
    public string? AssetId { get; set; }

    /// <summary>
    /// The file the sample was extracted from (see <see cref="SoundFontSampleSource"/>).
    /// Null for plain uploads.
    /// </summary>
    [MaxLength(128)]
    public string? SourceFileId { get; set; }

    /// <summary>Index of the extracted sample inside its font; null for plain uploads.</summary>
    public ushort? SourceSampleIndex { get; set; }

    /// <summary>Channel placement within a linked pair.</summary>
    [Column(TypeName = "varchar(8)")]
    public SoundFontChannel Channel { get; set; }

    /// <summary>The partner sample of a linked pair, or null.</summary>
    [MaxLength(128)]
    public string? LinkedSampleId { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime? UpdatedAt { get; set; }

    /// <summary>
    /// When set, SampleUsableBy rejects the sample, even if the user owns it.
    /// </summary>
    public DateTime? DeletedAt { get; set; }
}

/// <summary>A file and sample index a sample was extracted from.</summary>
[ApiIndex(nameof(FileId), nameof(SampleIndex), IsUnique = true)]
[ApiIndex(nameof(SampleId), nameof(FileId))]
[Table("SoundFontSampleSources")]
public class SoundFontSampleSource : ModelId
{
    /// <summary>
    /// Several sources may point at one sample, while FileId and SampleIndex together map to at
    /// most one sample.
    /// </summary>
    [MaxLength(128)]
    [ForeignKey(nameof(Sample))]
    public string SampleId { get; set; } = null!;

    [OutputIgnore]
    public SoundFontSample Sample { get; set; } = null!;

    /// <summary>The file the sample was extracted from.</summary>
    [MaxLength(128)]
    [ForeignKey(nameof(File))]
    public string FileId { get; set; } = null!;

    [OutputIgnore]
    public InstrumentSynthFile File { get; set; } = null!;

    public ushort SampleIndex { get; set; }

    public DateTime CreatedAt { get; set; }
}
