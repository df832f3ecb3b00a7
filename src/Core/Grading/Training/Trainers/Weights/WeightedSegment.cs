/*
 * A weighted playable for a score segment that keeps the segment typed, leaving all weighting to
 * the base class.
 */
using Veldetro.Core.Songs.Scores.Segmentation;
using IZ.Core.Contexts;

namespace Veldetro.Core.Grading.Training.Trainers.Weights;

public class WeightedSegment : WeightedPlayable
{
	public ScoreSegment Segment { get; }

	public WeightedSegment(IZContext context, ScoreSegment playable, IUserTrainingState state) 
		: base(context, playable, state)
	{
		Segment = playable;
	}
}
