using System.Text.Json.Serialization;
using IZ.Core.Data;

namespace Veldetro.Core.Synths.WebAudioFont;

/// <summary>
/// A zone's SoundFont volume envelope: times in seconds, sustain as a linear gain.
/// </summary>
public sealed class WebAudioFontSf2Envelope : TransientObject
{
    [JsonPropertyName("delay")] public double Delay { get; set; }
    [JsonPropertyName("attack")] public double Attack { get; set; }
    [JsonPropertyName("hold")] public double Hold { get; set; }
    [JsonPropertyName("decay")] public double Decay { get; set; }
    [JsonPropertyName("sustain")] public double Sustain { get; set; }
    [JsonPropertyName("release")] public double Release { get; set; }

    public WebAudioFontSf2Envelope() : base(null) { }
}
