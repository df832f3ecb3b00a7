namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
/// The MusicXML measure styles.
/// </summary>
public enum MeasureStyleType
{
    None = 0,
    MultipleRest,
    MeasureRepeat,
    BeatRepeat,
    Slash
}
