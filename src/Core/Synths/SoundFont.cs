#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using Veldetro.Core.Songs;
using Veldetro.Core.Users;

namespace Veldetro.Core.Synths {
  // A SoundFont other users can open as an instrument: the mirror of Instrument, with the
  // synthesizer behind it instead of a program. The category, visibility and license are what
  // it is found by.
  [Table("SoundFonts")]
  [ApiIndex(nameof(UserId), nameof(DeletedAt), nameof(UpdatedAt))]
  // One row per user and import operation, so a resumed import finds the row it already wrote.
  [ApiIndex(nameof(UserId), nameof(OperationId), IsUnique = true)]
  public class SoundFont : ModelId, IAmLicensed, IOwned, IHaveContext, IGetLogged, ISoftDelete, ITimeStampData {
    /// <summary>
    /// Indexed together with OperationId as unique; rows with the same UserId and a null
    /// OperationId fall outside the resume rule described above.
    /// </summary>
    [MaxLength(255), ForeignKey("User")]
    public string? UserId { get; set; }
    public TuneUser? User { get; set; }

    [MaxLength(128)]
    public string? Name { get; set; }
    public License License { get; set; }
    [MaxLength(1024)]
    public string? AttributionLine { get; set; }

    [Column(TypeName = "varchar(32)")]
    public InstrumentCategory InstrumentCategory { get; set; }
    [Column(TypeName = "varchar(16)")]
    public SynthVisibility Visibility { get; set; }

    public DateTime CreatedAt { get; set; }
    /// <summary>
    /// Concurrency token: an update carrying a stale UpdatedAt fails instead of overwriting a newer
    /// save.
    /// </summary>
    [ConcurrencyCheck]
    public DateTime? UpdatedAt { get; set; }
    public DateTime? DeletedAt { get; set; }

    public DateTime? PublishedAt { get; set; }

    [MaxLength(128)]
    public string? FileId { get; set; }
    [NotMapped]
    public InstrumentSynthFile? File { get; set; }

    // The whole input's sha-256: a resumed import proves it is the same job by matching it.
    [MaxLength(64)]
    public string? ContentDigest { get; set; }
    [MaxLength(128)]
    public string? DerivedFromFileId { get; set; }

    // The client's own key for the import request. Unique per user where set, so one import
    // request writes at most one row.
    [MaxLength(64)]
    public string? OperationId { get; set; }

    [ApiFormat]
    public Task<SoundFontZone[]> GetZones() => this.ResolveArray<SoundFontZone>(Id, nameof(Zones), nameof(SoundFontZone.SoundFontId), null, null);
    [ApiFormat]
    public Task<InstrumentSynthFile?> GetFile() => this.ResolveLocalId<InstrumentSynthFile>(nameof(File), null, null).Optional();

    public List<SoundFontZone> Zones { get; set; } = new();
  }

  // The preview of an import: what the client would upload.
  public class SoundFontExtract : TransientObject {
    public InstrumentCategory InstrumentCategory { get; set; }
    public string Name { get; set; } = "";
    // Each zone names its sample and carries its own channel kind, loop endpoints and tuning.
    [ApiFormat]
    public List<SoundFontZoneInput> Zones { get; set; } = new();
    // The file this bank was extracted from.
    public string? DerivedFromFileId { get; set; }
    // The presets the bank defines and Zones came through: bank/preset numbers and how many
    // zones apiece.
    [ApiFormat]
    public List<SoundFontExtractPreset> Presets { get; set; } = new();

    public static SoundFontZoneInput ZoneFrom(Synths.Sf2.Sf2Zone zone, string sampleId, uint? sampleOrigin = null) {
      // Loop points in the file are absolute; origin defaults to the zone's SampleStart so they
      // become offsets into the extracted sample.
      uint origin = sampleOrigin ?? zone.SampleStart;
      // Loop modes 1 and 3 loop; 0 and 2 leave LoopStart and LoopEnd null.
      bool looped = zone.LoopMode == 1 || zone.LoopMode == 3;
      // The envelope and loop-mode entries overwrite any copies in the zone's own generator table,
      // so the zone's fields win.
      var generators = new Dictionary<ushort, short>(zone.Generators) {
        [SoundFontGenerators.Delay] = (short)zone.Delay,
        [SoundFontGenerators.Attack] = (short)zone.Attack,
        [SoundFontGenerators.Hold] = (short)zone.Hold,
        [SoundFontGenerators.Decay] = (short)zone.Decay,
        [SoundFontGenerators.Sustain] = (short)zone.Sustain,
        [SoundFontGenerators.Release] = (short)zone.Release,
        [SoundFontGenerators.SampleModes] = (short)zone.LoopMode,
      };
      // Symmetric limit, for example Clamp(130, 120) gives 120 and Clamp(-150, 99) gives -99.
      short Clamp(int value, int limit) => (short)Math.Max(-limit, Math.Min(limit, value));
      var result = new SoundFontZoneInput {
        SampleId = sampleId,
        KeyLow = zone.KeyLow, KeyHigh = zone.KeyHigh,
        VelocityLow = zone.VelocityLow, VelocityHigh = zone.VelocityHigh,
        RootKey = (byte)Math.Max(0, Math.Min(127, zone.RootKey)),
        Transpose = Clamp(zone.CoarseTune, 120), FineTuneCents = Clamp(zone.FineTune, 99),
        AttenuationDb = (short)Math.Max(0, Math.Min(1440, zone.Attenuation)),
        // The loop is the file's own, re-homed to this sample: the file's window is absolute
        // across the bank, the sample's its own coordinates.
        LoopStart = looped ? zone.LoopStart - origin : null,
        LoopEnd = looped ? zone.LoopEnd - origin : null,
        ExtraGenerators = SoundFontGenerators.Encode(generators),
        ExtraModulators = SoundFontModulators.Encode(zone.Modulators),
      };
      // Runs after the initializer, so typed generator fields overwrite nothing set above unless
      // they share an id.
      SoundFontGenerators.Expose(generators, result);
      return result;
    }
    public static InstrumentCategory OpenAs(InstrumentCategory? source, IEnumerable<SoundFontZoneInput> zones) {
      var category = source ?? InstrumentCategory.Synth;
      // Zones that leave a key of the category unmapped open as Synth.
      return SoundFontRules.FirstMissingKey(category, zones.Select(z => ((int)z.KeyLow, (int)z.KeyHigh))) != null
        ? InstrumentCategory.Synth : category;
    }

    /// <summary>
    /// The high bit is masked off, so a type with the high bit set still maps by its low bits, for
    /// example 0x8004 to Left.
    /// </summary>
    public static SoundFontChannel ChannelOf(Synths.Sf2.Sf2Zone zone) => (zone.SampleType & 0x7FFF) switch {
      // Sample type 2 is a right channel, 4 a left one; anything else plays as Mono.
      2 => SoundFontChannel.Right,
      4 => SoundFontChannel.Left,
      _ => SoundFontChannel.Mono,
    };
  }

  public class SoundFontExtractPreset : TransientObject {
    public string Name { get; set; } = "";
    public int Bank { get; set; }
    public int Preset { get; set; }
    public int Zones { get; set; }
  }
}
