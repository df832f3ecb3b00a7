/*
 * A stored zone of a sound, unique within its sound by Order. It names either a preset file or a
 * sample and holds a key and velocity range, tuning, envelope times, a loop and nullable generator
 * columns exposed through ISoundFontZoneGenerators. Extra generators and modulators are kept as
 * encoded strings. SoundFontRules.ZoneInput copies a row back into a SoundFontZoneInput for
 * editing or saving.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Json;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths.Sf2;
using Veldetro.Core.Users;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Synths;

/// <summary>
/// One key/velocity region of a sound: either a library preset or an uploaded sample.
/// </summary>
[Table("SoundFontZones")]
[ApiIndex(nameof(SoundFontId), nameof(Order), IsUnique = true)]
[ApiIndex(nameof(KeyLow), nameof(KeyHigh), nameof(SoundFontId))]
[ApiIndex(nameof(SampleId))]
[ApiIndex(nameof(SourceFileId))]
public class SoundFontZone : ModelId, ISoundFontZoneGenerators
{
    /// <summary>
    /// Generator columns are nullable, and null means not set. GeneratorProblem skips null values
    /// when it checks ranges.
    /// </summary>
    public short? FilterFc { get; set; }

    public short? FilterQ { get; set; }

    public short? ModEnvDelay { get; set; }

    public short? ModEnvAttack { get; set; }

    public short? ModEnvHold { get; set; }

    public short? ModEnvDecay { get; set; }

    public short? ModEnvSustain { get; set; }

    public short? ModEnvRelease { get; set; }

    public short? ModEnvToPitch { get; set; }

    public short? ModEnvToFilterFc { get; set; }

    public short? VibLfoDelay { get; set; }

    public short? VibLfoFreq { get; set; }

    public short? VibLfoToPitch { get; set; }

    public short? ModLfoDelay { get; set; }

    public short? ModLfoFreq { get; set; }

    public short? ModLfoToPitch { get; set; }

    public short? ModLfoToFilterFc { get; set; }

    public short? ModLfoToVolume { get; set; }

    public short? Pan { get; set; }

    public short? ExclusiveClass { get; set; }

    public short? ScaleTuning { get; set; }
    [MaxLength(128)]
    [ForeignKey(nameof(SoundFont))]
    public string SoundFontId { get; set; } = null!;

    public SoundFont SoundFont { get; set; } = null!;

    /// <summary>
    /// The index makes Order unique within one SoundFontId, so two zones of a sound cannot share a
    /// position.
    /// </summary>
    public ushort Order { get; set; }

    [MaxLength(128)]
    public string? SourceFileId { get; set; }

    /// <summary>
    /// Not stored. GetSourceFile resolves it from the local id.
    /// </summary>
    [NotMapped]
    public InstrumentSynthFile? SourceFile { get; set; }

    [ApiFormat]
    public Task<InstrumentSynthFile?> GetSourceFile() =>
        ResolveLocalId<InstrumentSynthFile>(nameof(SourceFile)).Optional();
    [MaxLength(128)]
    public string? SampleId { get; set; }

    /// <summary>
    /// For sampled zones, ValidateSampledZones requires KeyLow ≤ KeyHigh ≤ 127.
    /// </summary>
    public byte KeyLow { get; set; }

    public byte KeyHigh { get; set; }

    public byte VelocityLow { get; set; }

    /// <summary>The high velocity (>= VelocityLow).</summary>
    public byte VelocityHigh { get; set; } = 127;

    public short Transpose { get; set; }

    public short FineTuneCents { get; set; }

    public short AttenuationDb { get; set; }

    public int? DelayMs { get; set; }

    public int? AttackMs { get; set; }

    public int? HoldMs { get; set; }

    public int? DecayMs { get; set; }

    public short? SustainDb { get; set; }

    public int? ReleaseMs { get; set; }

    public byte? RootKey { get; set; }

    /// <summary>
    /// Loop points are set together, the start before the end, and ValidateSamples keeps the end
    /// within the sample's frame count.
    /// </summary>
    public uint? LoopStart { get; set; }

    public uint? LoopEnd { get; set; }

    /// <summary>
    /// Encoded extra generator list (see <see cref="SoundFontGenerators"/>); null = none.
    /// </summary>
    [MaxLength(2048)]
    public string? ExtraGenerators { get; set; }

    /// <summary>Encoded extra modulator list; null = none.</summary>
    [MaxLength(4096)]
    public string? ExtraModulators { get; set; }
}
