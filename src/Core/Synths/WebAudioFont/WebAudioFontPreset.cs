using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths.WebAudioFont;

/// <summary>
/// A preset as WebAudioFont loads it: a script that assigns its zones to a variable. The
/// mapper thins zones (and drops velocity layers) until the script fits its category's budget.
/// </summary>
public sealed class WebAudioFontPreset
{
    /// <summary>A piano spans the whole keyboard and is heard exposed, so it gets the larger budget.</summary>
    public const int PianoMaxBytes = 4 << 20;
    public const int DefaultMaxBytes = 2 << 20;

    private static readonly JsonSerializerOptions Json = new JsonSerializerOptions
    {
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
    };

    [JsonPropertyName("zones")]
    public List<WebAudioFontZone> Zones { get; set; } = new List<WebAudioFontZone>();

    /// <summary>The interval, in semitones, the zones were thinned to; 0 when none were dropped.</summary>
    [JsonIgnore]
    public int ThinningInterval { get; set; }

    /// <summary>How many velocity layers were dropped to fit the budget.</summary>
    [JsonIgnore]
    public int DroppedLayers { get; set; }

    public static int MaxBytes(InstrumentCategory category) =>
        category == InstrumentCategory.Piano ? PianoMaxBytes : DefaultMaxBytes;

    /// <summary>The preset as a script: <c>var name={"zones":[...]};</c>.</summary>
    public string Emit(string name) => "var " + name + "=" + JsonSerializer.Serialize(this, Json) + ";";
}
