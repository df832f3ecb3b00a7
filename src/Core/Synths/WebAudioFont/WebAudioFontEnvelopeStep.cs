using System.Text.Json.Serialization;
using IZ.Core.Data;

namespace Veldetro.Core.Synths.WebAudioFont;

/// <summary>
/// One waypoint in a zone's linear volume envelope. Serialized with System.Text.Json.
/// </summary>
public sealed class WebAudioFontEnvelopeStep : TransientObject
{
    [JsonPropertyName("duration")] public double Duration { get; set; }
    [JsonPropertyName("volume")] public double Volume { get; set; }
    /// <summary>
    /// No context is attached to an envelope step.
    /// </summary>
    public WebAudioFontEnvelopeStep() : base(null) { }
}
