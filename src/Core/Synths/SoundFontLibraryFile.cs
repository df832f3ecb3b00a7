using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths {
  // A published library of a fixed set of SoundFonts.
  public class SoundFontLibraryFile : TransientObject {
    public string FileName { get; set; } = "";
    // The file the samples were registered from.
    public string SourceFileId { get; set; } = "";
    public License License { get; set; }
    // The credit line, for licenses that require attribution.
    public string? AttributionLine { get; set; }
    [ApiFormat]
    public List<SoundFontLibrarySample> Samples { get; set; } = new();
    [ApiFormat]
    public List<SoundFontLibraryPreset> Presets { get; set; } = new();
  }
  public class SoundFontLibrarySample : TransientObject {
    public string Sha256 { get; set; } = "";
    public string Name { get; set; } = "";
    public uint SampleRate { get; set; }
    public uint FrameCount { get; set; }
    public byte OriginalPitch { get; set; }
    public short PitchCorrection { get; set; }
    public uint? LoopStart { get; set; }
    public uint? LoopEnd { get; set; }
    public SoundFontChannel Channel { get; set; }
    // The sample's position in the library's palette.
    public int SampleIndex { get; set; }
    /// <summary>
    /// Sha256 of the paired stereo channel; null for a mono sample.
    /// </summary>
    public string? LinkedSha256 { get; set; }
    // The sample's own license, where it has one.
    public License? License { get; set; }
    // The author's own credit line.
    public string? AttributionLine { get; set; }
  }
  public class SoundFontLibraryPreset : TransientObject {
    public string Name { get; set; } = "";
    public InstrumentCategory InstrumentCategory { get; set; }
    // The preset's voice topology, so an instrument can be built without the bank.
    [ApiFormat]
    public List<SoundFontZoneInput> Zones { get; set; } = new();
    public string SynthFileId { get; set; } = "";
    /// <summary>
    /// Digest lets a client notice that a preset document changed without fetching it.
    /// </summary>
    public string Digest { get; set; } = "";
  }
  // An entry in the directory of preset documents published on this host.
  public class SoundFontLibraryEntry : TransientObject {
    public string SynthFileId { get; set; } = "";
    public string FileName { get; set; } = "";
    public string Digest { get; set; } = "";
  }
}
