/*
 * Reads one span as a dynamic marking packed in SubType, or as a hairpin when a crescendo or
 * diminuendo flag is set; that choice decides the text shown and whether the span may split.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores.Notations;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
/// A dynamic marking, kept in SubType, or a crescendo or diminuendo hairpin.
/// </summary>
public class DynamicsSpan : ScorePartSpan
{
    [OutputIgnore, NotMapped]
    public DynamicSymbol Dynamics
    {
        get => (DynamicSymbol) SubType;
        set => SubType = (uint) value;
    }

    [InputIgnore, OutputIgnore, NotMapped, JsonIgnore]
    public bool IsHairpin => Flags.HasFlag(SpanFlag.DynamicCrescendo) || Flags.HasFlag(SpanFlag.DynamicDiminuendo);

    public override string DisplayText => IsHairpin ? Text : Dynamics.ToText() ?? Text;

    /// <summary>
    /// Only a hairpin lasting some beats may split across lines; a plain marking never does.
    /// </summary>
    internal override bool SplitLines => IsHairpin && BeatDuration > 0;
}
