using IZ.Core.Contexts;
using IZ.Core.Data;

namespace Veldetro.Core.Time
{
    /// <summary>
    /// A range of beats and measures; a side not given is unbounded.
    /// </summary>
    public class ScoreTimeRange : TransientObject, IScoreTimeRange
    {
        public BeatRange BeatRange { get; }
        public MeasureRange MeasureRange { get; }

        public ScoreTimeRange(IZContext context, BeatRange beatRange = null, MeasureRange measureRange = null) : base(context)
        {
            BeatRange = beatRange ?? new BeatRange(0, long.MaxValue);
            MeasureRange = measureRange ?? new MeasureRange(0, long.MaxValue);
        }

        public override string ToString() => $"<ScoreTimeRange {BeatRange} {MeasureRange} />";
    }
}
