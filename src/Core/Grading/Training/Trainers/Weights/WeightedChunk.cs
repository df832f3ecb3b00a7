/*
 * A weighted playable for one score chunk that records which voices its marks use and can damp its
 * weight by how often the user has played it.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores.Segmentation;

namespace Veldetro.Core.Grading.Training.Trainers.Weights;

public class WeightedChunk : WeightedPlayable
{
	public ScoreChunk Chunk { get; }
	public bool IsRepeat { get; }
	public List<ushort> Voices { get; }
	
	public int MarkCount => Chunk.Marks.Count;
	public int NoteCount => Chunk.Marks.SelectMany(m => m.Notes).Count();

	public bool HasIntroFor(SkillLevel level)
		=> Chunk.PracticeScorePart.GetAllowedVoices(level)
			.Any(s => Voices.Contains(s));
	
	public WeightedChunk ScaledToPlayCounts(double minPlays, double maxPlays)
	{
		// Mutates the weight and returns this. The weight scales linearly from full at minPlays to
		// zero at maxPlays, or to a tenth once plays reach maxPlays. For example, min 0, max 10
		// and 4 plays multiply the weight by 0.6.
		Weight *= PlayCountTotal >= maxPlays ? 0.1 : (maxPlays - PlayCountTotal)/(maxPlays - minPlays);
		return this;
	}

	public WeightedChunk(ScoreChunk playable, IUserTrainingState state, bool isRepeat = false) 
		: base(playable.Context, playable, state)
	{
		Chunk = playable;
		IsRepeat = isRepeat;
		Voices = playable.Marks.Select(m => m.Voice).Distinct().ToList();
	}
}
