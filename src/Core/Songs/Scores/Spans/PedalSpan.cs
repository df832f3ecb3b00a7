namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
/// A sustain pedal held over its beats, drawn as a line or as Ped. and release symbols.
/// </summary>
public class PedalSpan : ScorePartSpan
{
    public override string DisplayText => Flags.HasFlag(SpanFlag.Sostenuto) ? "Sost. Ped." : "Ped.";
}
