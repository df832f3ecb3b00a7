using System;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data.Attributes;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
/// An ottava line. Val1 holds its MusicXML size: 8 for one octave, 15 for two, 22 for three.
/// </summary>
public class OctaveSpan : ScorePartSpan
{
    [InputIgnore, OutputIgnore, NotMapped, JsonIgnore]
    public int OctaveSize => (int) (Val1 ?? 8);

    [InputIgnore, OutputIgnore, NotMapped, JsonIgnore]
    public int OctaveCount => Math.Max(1, (OctaveSize - 1) / 7);

    public override string DisplayText => OctaveSize + (Flags.HasFlag(SpanFlag.Up) ? "vb" : "va");
}
