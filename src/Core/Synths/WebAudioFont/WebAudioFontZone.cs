using System.Collections.Generic;
using System.Text.Json.Serialization;
using IZ.Core.Data;

namespace Veldetro.Core.Synths.WebAudioFont;

/// <summary>
/// One zone of a WebAudioFont preset: the keys (and velocities) it plays, its pitch in cents,
/// its loop and its audio, encoded (<see cref="File"/>) or as raw 16-bit PCM (<see cref="Sample"/>).
/// Velocity bounds are absent when every velocity plays the zone.
/// </summary>
public sealed class WebAudioFontZone : TransientObject
{
    [JsonPropertyName("midi")] public int Midi { get; set; }
    [JsonPropertyName("originalPitch")] public int OriginalPitch { get; set; }
    [JsonPropertyName("keyRangeLow")] public int KeyRangeLow { get; set; }
    [JsonPropertyName("keyRangeHigh")] public int KeyRangeHigh { get; set; }
    [JsonPropertyName("velocityLow")] public int? VelocityLow { get; set; }
    [JsonPropertyName("velocityHigh")] public int? VelocityHigh { get; set; }
    [JsonPropertyName("loopStart")] public uint LoopStart { get; set; }
    [JsonPropertyName("loopEnd")] public uint LoopEnd { get; set; }
    [JsonPropertyName("coarseTune")] public int CoarseTune { get; set; }
    [JsonPropertyName("fineTune")] public int FineTune { get; set; }
    [JsonPropertyName("sampleRate")] public uint SampleRate { get; set; }
    [JsonPropertyName("ahdsr")] public List<WebAudioFontEnvelopeStep> Envelope { get; set; }
    [JsonPropertyName("sf2Env")] public WebAudioFontSf2Envelope Sf2Env { get; set; }
    [JsonPropertyName("file")] public string File { get; set; }
    [JsonPropertyName("sample")] public string Sample { get; set; }

    public WebAudioFontZone() : base(null) { }
}
