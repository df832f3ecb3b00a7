/*
 * Holds the mark frames at one beat of a measure slice, with its beat number, tempo, measure-edge
 * flags, layout width and local x. Duration, marks and bearings are derived from the frames on
 * each read.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Time;

namespace Veldetro.Core.Engraving.Engravings.Outline;

internal class BeatSlice : IBeatSpan
{
    public List<MarkFrame> MarkFrames { get; } = new();

    public long BeatNumber { get; set; }

    /// <summary>
    /// The slice lasts only as long as its shortest mark, e.g. durations 4 and 2 give 2.
    /// </summary>
    public long BeatDuration => MarkFrames.Min(m => m.Mark.BeatDuration);

    public float Width { get; set; }

    public float LocalX { get; set; }

    public MeasureSlice MeasureSlice { get; set; }

    public List<Mark> Marks => MarkFrames.Select(m => m.Mark).ToList();

    public ScoreTempo Tempo { get; set; }

    public bool IsFirstInMeasure { get; set; }

    public bool IsLastInMeasure { get; set; }

    /// <summary>
    /// Each side takes the largest bearing among the frames.
    /// </summary>
    public float LeftBearing => MarkFrames.Max(mf => mf.LeftBearing);

    public float RightBearing => MarkFrames.Max(mf => mf.RightBearing);

    public override string ToString() { return $"<Slice {SongBeatSpans.GetBeatRange(this)}={Width}w @{LocalX} />"; }
}
